/*
 * Shows the arena contest's champion and runner-up, and grants the local player a reward after a
 * won battle. Start fetches the contest info for the local player over the network. The callback
 * places each holder's player and pet at the scene markers and fills the labels through
 * PresentHolder. When the static battleResult is Success, the local player's magic code is checked
 * against the new champion and runner-up to choose the reward, whose type and amount come from the
 * previously stored lastArenaContestInfo. The fetched info then replaces lastArenaContestInfo, and
 * battleResult is reset.
 */
using UnityEngine;
using WWData;

public class ArenaContestInfo
{
	/// <summary>
	/// One ranked slot. A null or empty magicCode means the slot has no occupant, and PresentHolder
	/// leaves its widgets untouched.
	/// </summary>
	public class Holder
	{
        public string magicCode;
        public int continousWin;
        public RewardItem.Type rewardType;
        public int rewardAmount;
        public PlayerUnitedData playerData;
	}
	public Holder champion;
	public Holder runnerup;
}

public class ArenaContest : MonoBehaviour 
{
	public enum BattleResult
	{
		None,
		Success,
		Failure
	}

    public SysFontLabel championName;
    public SpriteText championLevel;
    public Transform championPos;
    public Transform championPetPos;
    public SpriteText championContinuousWinLabel;
    public UIStateToggleBtn championRewardTypeIcon;
    public SpriteText championRewardAmountLabel;

    public SysFontLabel runnerupName;
    public SpriteText runnerupLevel;
    public Transform runnerupPos;
    public Transform runnerupPetPos;
    public SpriteText runnerupContinuousWinLabel;
    public UIStateToggleBtn runnerupRewardTypeIcon;
    public SpriteText runnerupRewardAmountLabel;

    /// <summary>
    /// Set by the battle before this scene loads and reset to None once the contest info arrives, so
    /// a result is handled at most once.
    /// </summary>
    public static BattleResult battleResult;
    /// <summary>
    /// Info from the last successful fetch. Its holder rewards are what a winner of the following
    /// battle receives.
    /// </summary>
    public static ArenaContestInfo lastArenaContestInfo;

    private PlayerManager m_PlayerMgr;

	void Start ()
    {
        m_PlayerMgr = GO.Get<PlayerManager>();
		// The callback only checks whether info is null; err is not read.
		PlayerNetwork.GetArenaContestInfo(
            m_PlayerMgr.localPlayer.magicCode,
            m_PlayerMgr.localPlayer.level, 
            delegate(ArenaContestInfo info, int err) 
            {
                if (info != null)
                {
                    PresentHolder(info.champion, championName, championLevel, championPos, championPetPos, championRewardTypeIcon, championRewardAmountLabel);
                    PresentHolder(info.runnerup, runnerupName, runnerupLevel, runnerupPos, runnerupPetPos, runnerupRewardTypeIcon, runnerupRewardAmountLabel);

                    // A reward is given only after a won battle. A winner who is in neither slot
                    // gets the too-late message instead.
                    if (battleResult == BattleResult.Success)
                    {
                        if (info.champion.magicCode == m_PlayerMgr.localPlayer.magicCode)
                        {
                            System.Collections.Generic.List<RewardItem> items = new System.Collections.Generic.List<RewardItem>();

                            RewardItem item = new RewardItem();
                            // Type and amount come from the info stored before this fetch, so the
                            // reward is the one displayed when the battle began.
                            item.type = lastArenaContestInfo.champion.rewardType;
                            item.count = lastArenaContestInfo.champion.rewardAmount;
                            
                            items.Add(item);

                            Rewards.RewardPlayer(items);

                            GO.Get<GlobalUI>().ShowRewardMsgBox("LOC_MSG_YOU_ARE_CHAMPION", items);
                        }
                        else if (info.runnerup.magicCode == m_PlayerMgr.localPlayer.magicCode)
                        {
                            System.Collections.Generic.List<RewardItem> items = new System.Collections.Generic.List<RewardItem>();

                            RewardItem item = new RewardItem();
                            item.type = lastArenaContestInfo.runnerup.rewardType;
                            item.count = lastArenaContestInfo.runnerup.rewardAmount;

                            items.Add(item);
                            
                            Rewards.RewardPlayer(items);
                            
                            GO.Get<GlobalUI>().ShowRewardMsgBox("LOC_MSG_YOU_ARE_RUNNERUP", items);
                        }
                        else
                        {
                            GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_YOU_ARE_TOO_LATE", "LOC_MSG_OK", null);
                        }
                    }
                    // The info shown is the reward reference of the next battle.
                    lastArenaContestInfo = info;
                }
                else
                {
                    GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_ARENA_CONTEST_NOT_AVAILABLE", "LOC_MSG_OK", null);
                }
                // Reset on both branches, including a failed fetch, so a later visit does not
                // grant or report the same result again.
                battleResult = BattleResult.None;
            }
		);	
	}

    /// <summary>
    /// Takes one slot's widgets so the same code fills both champion and runner-up. The local
    /// player object is reused when the codes match; otherwise a player is built from
    /// holder.playerData.
    /// </summary>
    void PresentHolder(ArenaContestInfo.Holder holder, SysFontLabel nameLabel, SpriteText levelLabel, Transform pos, Transform petPos, UIStateToggleBtn rewardType, SpriteText rewardAmount)
    {
        if (!string.IsNullOrEmpty(holder.magicCode))
        {
            Player player = null;
            if (holder.magicCode == m_PlayerMgr.localPlayer.magicCode) 
            {
                player = m_PlayerMgr.localPlayer;
            }
            else 
            {
                player = m_PlayerMgr.CreatePlayer(holder.playerData);
            }

            player.SetVisible(true);
			player.pet.SetVisible(true);

            // Copying the marker transforms onto the player and pet places them in the slot.
            Utility.CopyTransform(pos, player.transform);
            Utility.CopyTransform(petPos, player.pet.transform);

            nameLabel.SetText(player.nickName);
            levelLabel.Text = player.level.ToString();

            rewardType.Hide(false);
            // The icon state is picked by the reward type's enum name, so the button's states must
            // be named after RewardItem.Type members.
            rewardType.SetToggleState(holder.rewardType.ToString());

            rewardAmount.Hide(false);
            rewardAmount.Text = holder.rewardAmount.ToString();
        }
    }

    void OnTapChampion()
    {
        
    }

    void OnTapRunnerup()
    {
        
    }
} 
