/*
 * Level-up popup whose Start clears the player's level-up flag, refills energy to kMaxEnergy,
 * saves and fires a player-info update. The Facebook button rewards at once, while Twitter and
 * Weibo reward only if publishing reports done. RewardPlayer grants 100 gold, opens a reward box
 * and destroys this popup. The reward box and the close button both pass false to callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelUpUI : ModelUI {

    PlayerManager m_PlayerMgr;

	public MessageBoxCallback callback { get; set; }
	
	/// <summary>
	/// Input is locked only while no Tutorial exists; OnDisable unlocks under the same check.
	/// </summary>
	void OnEnable()
	{
		if(GO.Get<Tutorial>() == null)
		{
			LockInput();
		}
	}
	
	void OnDisable()
	{
		if(GO.Get<Tutorial>() == null)
		{
			UnlockInput();
		}
	}

	// Use this for initialization
	void Start () {
		m_PlayerMgr = GO.Get<PlayerManager>();
        m_PlayerMgr.levelUpNotif = false;
        m_PlayerMgr.localPlayer.energy = PlayerDefault.kMaxEnergy;
        m_PlayerMgr.SavePlayerData();
        PersistValue.SetBool("NEED_UPATE", true);
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
	}
	
    void OnTapFacebook() {
        RewardPlayer();
        WWPlugin.OpenUrl(GameInfo.kFacebookUrl);
    }
    
    void OnTapTwitter()
	{
        SocialNetwork manager = GO.Get<SocialNetwork>();
        manager.Publish(SocialNetwork.Type.Twitter, delegate (bool done) {
			if(done)
			{
				RewardPlayer();
			}
		}, manager.defaultMsgEn);
    }
    
	void OnTapWeibo()
	{
        SocialNetwork manager = GO.Get<SocialNetwork>();
        manager.Publish(SocialNetwork.Type.Weibo, delegate (bool done) {
			if(done)
			{
				RewardPlayer();
			}
		}, manager.defaultMsgCn + " (" + Random.Range(10000, 90000) + ")");
    }

	void OnTapClose()
	{
		if(callback != null) callback(false);
		
		Destroy(gameObject);
	}
	
    void RewardPlayer() {
        RewardItem item = new RewardItem();
        item.type = RewardItem.Type.Gold;
        item.count = 100;
		List<RewardItem> itemList = new List<RewardItem>();
		itemList.Add(item);
        Rewards.RewardPlayer(itemList);
		GlobalUI gUI = GO.Get<GlobalUI>();
		gUI.ShowRewardMsgBox("LOC_MSG_SHARE_SUCCESSFULLY", 
			itemList,
			false, 
			delegate (bool ok) {
			if(callback != null) callback(false);
		});
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
		// Destroying this popup runs OnDisable, which unlocks input before the reward box is
		// answered.
		Destroy(gameObject);
    }
}
