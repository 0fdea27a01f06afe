/*
 * Keeps a cached list of PVP opponents, shows one per holder slot, and tracks which of them the
 * local player has beaten. Start wires each holder's child widgets into a PVPPlayer slot, loads
 * the saved cache, marks the opponent from the last won battle as defeated, then spawns players
 * into the slots. RefreshPlayerFromServer replaces the cache with a fresh match list, charges
 * stamina and resets the next free refresh time. The cache's players and playerBattleResults lists
 * are kept index-aligned, and each slot's index points into both.
 */
using UnityEngine;
using System.Collections.Generic;
using WWData;

public class BattlePVPManager : MonoBehaviour
{
    public Transform[] playerHolders;
    /// <summary>
    /// Delay before the next free refresh; with 30, a successful refresh at time T stores T plus 30
    /// seconds as the next refresh time.
    /// </summary>
    public double freeRefreshTimeBySeconds = 30.0f;
    List<PVPPlayer> m_PVPPlayers = new List<PVPPlayer>();
    /// <summary>
    /// Magic code of the opponent being fought; Start reads it after returning from a battle and
    /// then clears it, so a win is recorded at most once.
    /// </summary>
    public static string battlingPlayerMc = null; 
    
    private PlayerManager m_PlayerMgr;
    private PVPPlayerCache m_PVPPlayersData;

    /// <summary>
    /// One on-screen opponent slot: references to a holder's child widgets plus the player
    /// currently shown there.
    /// </summary>
    class PVPPlayer 
    {
        public int index;
        public SysFontLabel name;
        public SpriteText level;
        public SpriteText rank;
        public UIButton button;
        public UIButton defeatFlag;
        public Transform selectFlag;
        public Transform transform;
        public Transform playerPos;
        public Transform petPos;

        Player m_Player;
        public Player player
        {
            // Assigning a player reparents it and its pet under the slot anchors, fills the labels
            // and makes it the button's data; assigning null clears the button data, hides the
            // defeat flag and shrinks the level label to zero scale.
            set {
                m_Player = value;
                this.button.Data = this.m_Player;
                if (m_Player != null) {
                    this.m_Player.type = CreatureType.AIPLAYER;
                    m_Player.transform.parent = playerPos;
                    m_Player.pet.transform.parent = petPos;
                    Utility.ResetLocalTransform(this.m_Player.transform);
                    Utility.ResetLocalTransform(this.m_Player.pet.transform);
                    this.name.SetText(m_Player.nickName);
                    this.level.Text = Utility.LevelString(m_Player.level);
                    this.rank.Text = m_Player.wpRank.ToString();
                    level.transform.localScale = Vector3.one;
                } else {
                    this.defeatFlag.Hide(true);
                    level.transform.localScale = Vector3.zero;
                }
            }
            get {
                return this.m_Player;
            }
        }
    }
    
    public void RefreshPlayerFromServer(int staminaConsumed) {
        PlayerNetwork.MatchPlayer(m_PlayerMgr.localPlayer.level, 
                                   m_PlayerMgr.localPlayer.magicCode, 
                                   delegate(PlayerUnitedData[] playersData, int errCode) {
            // Only a non-empty reply counts as success; stamina is deducted and the cache replaced
            // only here, so a failed match costs nothing.
            if (playersData != null && playersData.Length > 0) {
                System.DateTime nextRefreshTime = Utility.GetCurrentTime().AddSeconds(freeRefreshTimeBySeconds);
                m_PVPPlayersData.nextRefreshTime = Utility.GetFileTime(nextRefreshTime);
                gameObject.SendMessage("NextFreeRefreshTime", m_PVPPlayersData.nextRefreshTime, SendMessageOptions.DontRequireReceiver);
                
                m_PlayerMgr.localPlayer.stamina -= staminaConsumed;
                m_PlayerMgr.SavePlayerData();
                GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
                
                m_PVPPlayersData.players.Clear();
                m_PVPPlayersData.playerBattleResults.Clear();
                foreach (PlayerUnitedData playerData in playersData) {
                    // The local player is dropped from the list by magic code; every kept opponent
                    // starts undefeated so both lists stay the same length.
                    if (playerData.magicCode != m_PlayerMgr.localPlayer.magicCode) {
                        m_PVPPlayersData.players.Add(playerData);
                        m_PVPPlayersData.playerBattleResults.Add(false);
                    }
                }
                
                SavePlayersCache();
                PresentPlayers();
            } else {
                GlobalUI.ShowNetworkError(errCode);
            }
        });
    }
    
    /// <summary>
    /// Finds the slot showing this exact player instance and returns the saved result at that
    /// slot's index; null, or a player in no slot, gives false.
    /// </summary>
    public bool DoesDefeatPlayer(Player player) {
        if (player != null) {
            List<PVPPlayer> tmpPlayers =  m_PVPPlayers.FindAll(delegate(PVPPlayer i) {
                return i.player == player;
            });

            if (tmpPlayers.Count > 0) {
                return m_PVPPlayersData.playerBattleResults[tmpPlayers[0].index];
            }
        }
        return false;
    }

	// Use this for initialization
	void Start () {
        m_PlayerMgr = GO.Get<PlayerManager>();
        foreach (Transform holder in playerHolders) {
            PVPPlayer pvpPlayer = new PVPPlayer();
            pvpPlayer.transform = holder;
            pvpPlayer.name = holder.Find("UI_Label_LV/PlayerNameLabel").GetComponent<SysFontLabel>();
            pvpPlayer.level = holder.Find("UI_Label_LV").GetComponent<SpriteText>();
            pvpPlayer.rank = holder.Find("UI_Label_LV/UI_Label_RankNum").GetComponent<SpriteText>();
            pvpPlayer.button = holder.Find("Button").GetComponent<UIButton>();
            pvpPlayer.defeatFlag = holder.Find("Defeated").GetComponent<UIButton>();
            pvpPlayer.selectFlag = holder.Find("Selected");
            pvpPlayer.playerPos = pvpPlayer.transform.Find("Player");
            pvpPlayer.petPos = pvpPlayer.transform.Find("Pet");
            // Clearing the slot up front hides its defeat flag and level label until a player is
            // presented.
            pvpPlayer.player = null;
            m_PVPPlayers.Add(pvpPlayer);
        }
        
        LoadPlayersCache();
        gameObject.SendMessage("NextFreeRefreshTime", m_PVPPlayersData.nextRefreshTime, SendMessageOptions.DontRequireReceiver);
        // A win against the opponent recorded before the battle flags that opponent as defeated
        // and saves at once; the static code is cleared either way.
        if (!string.IsNullOrEmpty(battlingPlayerMc) && BattleManager.lastBattleWin) {
            for (int i = 0; i < m_PVPPlayersData.players.Count; i++) {
                if (battlingPlayerMc == m_PVPPlayersData.players[i].magicCode) {
                    m_PVPPlayersData.playerBattleResults[i] = true;
                    SavePlayersCache();
                    break;
                }
            }
        }
        battlingPlayerMc = null;
            
        PresentPlayers();
	}
    
    void LoadPlayersCache() {
        // The as-cast turns a load result of another type into null, which falls through to a
        // fresh empty cache whose next refresh time is now.
        m_PVPPlayersData = SaveGame.LoadObject(SaveGame.pvpPlayerCachePath, typeof(PVPPlayerCache)) as PVPPlayerCache;
        if (m_PVPPlayersData == null) {
            m_PVPPlayersData = new PVPPlayerCache();
            m_PVPPlayersData.players = new List<PlayerUnitedData>();
            m_PVPPlayersData.playerBattleResults = new List<bool>();
            m_PVPPlayersData.nextRefreshTime = Utility.GetCurrentFileTime();
        }
    }

    void SavePlayersCache() {
        if (m_PVPPlayersData != null) {
            SaveGame.SaveObject(m_PVPPlayersData, SaveGame.pvpPlayerCachePath);
        }
    }
    
    void PresentPlayers() {
        DestroyAllPlayer();
        // Cached opponents beyond the number of holders stay in the cache but get no slot; for
        // example, five cached players with three holders show entries 0 to 2.
        for (int i = 0; i < m_PVPPlayersData.players.Count; i++) {
            if (i < m_PVPPlayers.Count) {
                m_PVPPlayers[i].index = i;
                m_PVPPlayers[i].player = m_PlayerMgr.CreatePlayer(m_PVPPlayersData.players[i]);
                m_PVPPlayers[i].player.InitializeAttributes();
                m_PVPPlayers[i].player.pet.InitializeAttributes();
                if (m_PVPPlayersData.playerBattleResults[i]) {
                   m_PVPPlayers[i].defeatFlag.Hide(false);
                } else {
                    m_PVPPlayers[i].defeatFlag.Hide(true);
                }
            }
        }
    }
    
    /// <summary>
    /// Destroys each shown player and empties its slot through the setter, which also hides the
    /// slot's defeat flag.
    /// </summary>
    void DestroyAllPlayer() {
        foreach (PVPPlayer pvpPlayer in m_PVPPlayers) {
            if (pvpPlayer.player != null) {
                pvpPlayer.player.Destory();
                pvpPlayer.player = null;
            }
        }
    }
}
