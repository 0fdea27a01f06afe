/*
 * Moves the local player, the current enemy and their pets onto this battle scene's anchors when a
 * battle starts and releases them when it ends, driven by game events. Start loads one scenery
 * prefab and keeps its audio source; BATTLE_READY attaches units, shows the weapon and plays
 * either the boss music or the scenery music, and BATTLE_END undoes this.
 */
using UnityEngine;

public class BattleUnit : MonoBehaviour
{
    public BattleMyself myself;
    public BattleWeapon myWeapon;
    public BattleEnemy enemy;
    public Transform enemyBar;
    public GameObject bossBattleTxt;
    public GameObject bossBattleBgm;
    public string[] scenes;
    
    GameObject m_BossBattleBgm;
    AudioSource m_SceneBgm;
    
    void Start() {
        myWeapon.gameObject.SetActiveRecursively(false);
        RandomScene();
    }
    
    /// <summary>
    /// The local player's own model is hidden while its pet is shown; a Beast monster goes under
    /// the small-monster anchor and takes that anchor's health bar placement, and any other enemy
    /// goes under the human anchor.
    /// </summary>
    public void AttachUnits() {
        Player me = GO.Get<PlayerManager>().localPlayer;
        me.transform.parent = myself.transform;
        Utility.ResetLocalTransform(me.transform);
        me.SetVisible(false);
        
        BattleManager.enemy.SetVisible(true);
        
        if (me.pet != null) {
            me.pet.SetVisible(true);
            me.pet.transform.parent = this.myself.pet;
            Utility.ResetLocalTransform(me.pet.transform);
        }
        
        if (BattleManager.enemy.pet != null) {
            BattleManager.enemy.pet.transform.parent = this.enemy.humanPet;
            Utility.ResetLocalTransform(BattleManager.enemy.pet.transform);
        }
        
        if (BattleManager.enemy.type == CreatureType.MONSTER && (BattleManager.enemy as MonsterBehaviour).race == MonsterRace.Beast) {
            BattleManager.enemy.transform.parent = this.enemy.smallMonster.transform;
            Utility.CopyTransform(this.enemy.smallMonsterHpbar.transform, enemyBar);
        } else {
            BattleManager.enemy.transform.parent = this.enemy.human.transform;
            Utility.CopyTransform(this.enemy.humanHpbar.transform, enemyBar);
        }
        
        Utility.ResetLocalTransform(BattleManager.enemy.transform);
    }
    
    /// <summary>
    /// Only clears parents; the visibility set in AttachUnits is left as is.
    /// </summary>
    public void DetachUnits() {
        Player me = GO.Get<PlayerManager>().localPlayer;
        me.transform.parent = null;
        BattleManager.enemy.transform.parent = null;
        
        if (me.pet != null) {
            me.pet.transform.parent = null;
        }
        
        if (BattleManager.enemy.pet != null) {
            BattleManager.enemy.pet.transform.parent = null;
        }
    }
    
    void RandomScene() {
        GameObject scene = null;
        // A preset scene index inside the array is used as given; any other value, such as -1,
        // picks a random entry, since Random.Range with ints excludes the upper bound.
        if (BattleManager.battleScene >= 0 && BattleManager.battleScene < scenes.Length) {
            scene = Instantiate(Resources.Load(scenes[BattleManager.battleScene])) as GameObject;
        } else {
            scene = Instantiate(Resources.Load(scenes[Random.Range(0, scenes.Length)])) as GameObject;
        }
        m_SceneBgm = scene.GetComponentInChildren<AudioSource>();
    }
    
    void OnEnable() 
    {
        GameEventMgr.RegisterHandler(new EventHandler( OnEvent ));
    }

    void OnDisable()
    {
        GameEventMgr.RemoveHandler(new EventHandler(OnEvent));
    }

    /// <summary>
    /// Returns true for every event, whether handled or not.
    /// </summary>
    bool OnEvent(GameEvent evt)
    {
        if (evt.type == GameEventType.BATTLE_READY) {
            AttachUnits();
            myWeapon.gameObject.SetActiveRecursively(true);
            Player me = GO.Get<PlayerManager>().localPlayer;
            me.playerRenderer.RenderWeapon(myWeapon.wand, myWeapon.staff);
            if (BattleManager.isBossBattle) {
                Instantiate(bossBattleTxt);
                m_BossBattleBgm = Instantiate(bossBattleBgm) as GameObject;
            } else {
                m_SceneBgm.Play();
            }
        }
        // The boss music object is destroyed only if one was created, while the scenery music is
        // stopped in every case.
        if (evt.type == GameEventType.BATTLE_END) {
            DetachUnits();
            myWeapon.gameObject.SetActiveRecursively(false);
            if (m_BossBattleBgm != null) {
                Destroy(m_BossBattleBgm);
                m_BossBattleBgm = null;
            }
            m_SceneBgm.Stop();
        }
        return true;
    }
}
