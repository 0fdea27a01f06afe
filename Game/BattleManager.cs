/*
 * Drives the battle scene and the moves into and out of it. BattleStart stores the battle type,
 * return scene and scene index in static fields, which keep their values across the scene load,
 * and then loads the battle scene. In that scene, Start sets up the player's elements. For PVE it
 * shows the spot-selection UI, where FightMonster and DoFightMonster spawn the chosen monster and
 * MapBattleEnd brings the UI back. For PVP it builds the AI side at once. OnEvent closes each
 * battle: it updates counters or handles a loss, destroys the enemy, saves, and BattleEnd returns
 * to the stored scene.
 */
using UnityEngine;
using WWData;

public class BattleManager : MonoBehaviour
{
    public GameObject spotUIObject;
    public static bool isBattling = false;
    public static bool lastBattleWin = false;
    public static bool isBossBattle = false;
    /// <summary>
    /// In PVP this must already be set when Start runs, because Start reads it as a Player; in PVE
    /// DoFightMonster sets it to the spawned monster.
    /// </summary>
    public static Creature enemy;
    static BattleType ms_Type;
    static float ms_DamageBonus;
    static int ms_BattleScene;

    PlayerManager m_PlayerMgr;
    static string ms_ReturnScene;

    static bool ms_LastBattleResult = false;

    MapMonster m_CurrentMonster = null;


    public static int battleScene = -1;

    public static BattleType type
    {
        get
        {
            return ms_Type;
        }
    }

    public static string returnScene
    {
        get { return ms_ReturnScene; }
    }

    PlayerElements m_PlayerElements;
    public PlayerElements playerElements
    {
        get { return m_PlayerElements; }
    }

    PlayerElements m_AIElements;
    public PlayerElements aiElements
    {
        get { return m_AIElements; }
    }

    public static void BattleStart(BattleType battleType,string returnScene=null,int scene = -1)
    {
        ms_Type = battleType;
        ms_ReturnScene = returnScene;
        battleScene = scene;
        LoadingThread.LoadLevelSync(GameScene.kBattleScene);
    }

    public static void BattleEnd()
    {
        // A null or empty return scene falls back to the home scene.
        if (string.IsNullOrEmpty(ms_ReturnScene))
        {
            LoadingThread.LoadLevelSync(GameScene.kHome);
        }
        else
        {
            LoadingThread.LoadLevelSync(ms_ReturnScene);
        }
    }

    public void Start()
    {
        GameEventMgr.Fire(GameEventType.STOP_BGM);
        m_PlayerMgr = GO.Get<PlayerManager>();
        GameObject obj = new GameObject("PlayerElements");
        // The player's PlayerElements must already be a component on this same object.
        m_PlayerElements = this.GetComponent<PlayerElements>();
        m_PlayerElements.player = m_PlayerMgr.localPlayer;
        
        if (type == BattleType.PVE)
        {
            // m_BattleSelectUI is created only on this PVE path, so DoFightMonster, QuitSpot's
            // callers and MapBattleEnd depend on the battle having started as PVE.
            m_BattleSelectUI = (Instantiate(spotUIObject) as GameObject).GetComponent<BattleSelectUI>();
            m_BattleSelectUI.Show();
        }
        else
        {
            isBossBattle = false;
            obj = new GameObject("AIElements");
            m_AIElements =obj.AddComponent<PlayerElements>();
            // The as cast leaves player null if enemy is not a Player.
            m_AIElements.player = enemy as Player;
            GameEventMgr.Fire(GameEventType.BATTLE_START);
            GameEventMgr.Fire(GameEventType.LEVEL_DID_LOAD, "levelName", GameScene.kBattleScene);
        }
    }

    public void FightMonster(MapMonster mon)
    {
        m_CurrentMonster = mon;
        isBossBattle = m_CurrentMonster.boss;
        // Spawning waits one second; m_CurrentMonster must stay set until then because
        // DoFightMonster reads its id and level.
        this.Invoke("DoFightMonster", 1);
    }

    private void DoFightMonster()
    {
        MonsterBehaviour monster = m_PlayerMgr.CreateMonster(m_CurrentMonster.id, m_CurrentMonster.level, false,0);
        monster.SetVisible(false);
        // Forcing PVE makes OnEvent take the health-check branch at BATTLE_END rather than the PVP
        // counter branch.
        ms_Type = BattleType.PVE;
        enemy = monster;
        enemy.InitializeAttributes();
        GameEventMgr.Fire(GameEventType.BATTLE_START);
        m_BattleSelectUI.Hide();
    }
    


    BattleSelectUI m_BattleSelectUI;
    public void QuitSpot()
    {
        // Settles the spot session before leaving: uses up one boost item use, saves, restores
        // attributes and the pet's idle pose, then loads the return scene.
        m_PlayerMgr.localPlayer.ConsumeBattleBoostItemOnce();
        m_PlayerMgr.SavePlayerData();
        m_PlayerMgr.localPlayer.InitializeAttributes();
        m_PlayerMgr.localPlayer.pet.PlayIdleAnim();
        MapManager.fromFrontMap = false;
        BattleEnd();

    }


    public void MapBattleEnd()
    {
        if (lastBattleWin)
        {
            // Only a won fight marks the monster used and clears it; after a loss the same monster
            // stays current when the UI reappears.
            m_CurrentMonster.used = true;
            m_CurrentMonster = null;
        }
        m_BattleSelectUI.Show();
    }

    void OnEnable()
    {
        GameEventMgr.RegisterHandler(OnEvent);
    }

    void OnDisable()
    {
        GameEventMgr.RemoveHandler(OnEvent);
    }

    bool OnEvent(GameEvent evt)
    {
        if (evt.type == GameEventType.BATTLE_START)
        {
            isBattling = true;
        }

        if (evt.type == GameEventType.BATTLE_END)
        {
            isBattling = false;
            if (type == BattleType.PVP)
            {
                // PVP ends update the win and total counts and restore the player for the next
                // fight.
                aiElements.ResetElements();
                if (lastBattleWin)
                {
                    m_PlayerMgr.localPlayer.victoryBattleCount++;
                }
                m_PlayerMgr.localPlayer.totalBattleCount++;
                m_PlayerMgr.localPlayer.InitializeAttributes();
                m_PlayerMgr.localPlayer.pet.PlayIdleAnim();
            }
            else
            {
                // A PVE battle ends the spot only when health is at or below zero; QuitSpot loads
                // the return scene and spotBattleLose records the loss.
                if (m_PlayerMgr.localPlayer.health <= 0)
                {
                    QuitSpot();
                    MapManager.spotBattleLose = true;
                }
                
            }
            // Both branches destroy the enemy, reset the player's elements and save, so the
            // counters changed above are stored.
            enemy.Destory();
            playerElements.ResetElements();
            m_PlayerMgr.SavePlayerData();
        }
        return true;
    }


}
