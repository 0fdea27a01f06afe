/*
 * Shows the local player's friends as rows in a scroll list, and handles challenging, removing and
 * adding friends. Start binds the buttons and first asks the server for pending friend requests.
 * If there are any, it opens the request screen and hides this one; otherwise it loads the friend
 * list. Friends are kept in m_FriendsInfo and laid out into FriendsRowUI rows, which grow by
 * cloning emptyRow whenever the last row is full. The static selected friend is what the challenge
 * and remove buttons act on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using WWData;
public class FriendsUI : MonoBehaviour {
	/// <summary>
	/// Challenge and remove do nothing while this is null, and a successful remove sets it back to
	/// null.
	/// </summary>
	public static FriendInfo selected;

	public FriendsRowUI firstRow;
	public GameObject emptyRow;
	public UIScrollList friendsList;
	public UIButton challengeButton;
	public UIButton removeButton;
	public UITextField magicCodeTxt;
	public UIButton addFriendButton;
	public UIButton returnHomeButton;
	public SpriteText magicCodeLabel;
	
	public GameObject friendsUI;
	public GameObject friendRequestObj;
	public GameObject giftListObj;
	
	private PlayerManager m_PlayerMgr;
	private static MessageBoxCallback fk;
	/// <summary>
	/// Holds firstRow from Start on, so Add and Remove can always read a last row; later rows are
	/// clones of emptyRow.
	/// </summary>
	private List<FriendsRowUI> m_Rows = new List<FriendsRowUI>();
	private List<FriendInfo> m_FriendsInfo = new List<FriendInfo>();

	/// <summary>
	/// Rows are replaced only when the server returns at least one friend; an empty result or an
	/// error code other than a connect error leaves the current rows as they are.
	/// </summary>
	public void UpdateFriendList() {
		friendsUI.SetActiveRecursively(true);
		
		PlayerNetwork.FriendList(m_PlayerMgr.localPlayer.magicCode, 
			delegate(FriendInfo[] friends, int errCode) {
				if (errCode == PlayerNetwork.ERR_CONNECT_ERROR) {
					GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NETWORK_DISCONNECT", "LOC_MSG_OK", null);
				}
				else if(friends != null && friends.Length > 0) {
					Clear();
					foreach(FriendInfo friend in friends) {
						Add(friend);
					}
					friendsList.ScrollListTo(friendsList.ScrollPosition);
				}
			}
		);
	}
	
	void Start() {
		m_PlayerMgr = GO.Get<PlayerManager>();
		
		challengeButton.SetValueChangedDelegate(OnChallenge);
		removeButton.SetValueChangedDelegate(OnRemove);
		addFriendButton.SetValueChangedDelegate(OnAddFriend);
		returnHomeButton.SetValueChangedDelegate(OnTapReturnHome);
		magicCodeLabel.Text = m_PlayerMgr.localPlayer.magicCode.ToString();
		
		GameEventMgr.Fire(GameEventType.PLAY_BGM);

		// This must happen before any Add, because Add reads the last entry of m_Rows.
		m_Rows.Add(firstRow);
		PlayerNetwork.FriendRequestList(m_PlayerMgr.localPlayer.magicCode, 
			delegate(FriendInfo[] friends, int errCode) {
				// An outdated client gets a dialog without a close button whose button opens the
				// store page, and the friend list is not loaded.
				if (errCode == PlayerNetwork.ERR_CLIENT_NEED_UPDATE) {
					GO.Get<GlobalUI>().ShowMsgBoxWithoutClose("LOC_MSG_VERSION_LOW", "LOC_MSG_BUTTON_DOWNLOAD_NOW", 
					delegate(bool ok) {
						Application.OpenURL(GameInfo.kAppStoreUrl);
					}, false);
					GameUpdate.updatePrompt = true;
				}
				else if (friends != null && friends.Length > 0) {
					// Pending requests come first: this screen is hidden and the requests go to
					// FriendsRequestUI through its static field instead of loading friends.
					Instantiate(friendRequestObj);
					friendsUI.SetActiveRecursively(false);
					FriendsRequestUI.requestList = friends;
				}
				else {
					UpdateFriendList();
				}
			}
		);
	}

	/// <summary>
	/// Appends to the data list, then fills the last row, or a new row when the last one reports
	/// full.
	/// </summary>
	public void Add(FriendInfo info)
	{
		m_FriendsInfo.Add(info);
		if(m_Rows[m_Rows.Count - 1].IsFull())
		{
			AddEmptyRow().Add(info);
		}
		else
		{
			m_Rows[m_Rows.Count - 1].Add(info);
		}
	}

	/// <summary>
	/// If info is not in the list, nothing changes. Otherwise every row is cleared and refilled in
	/// list order, moving on whenever the current row is full.
	/// </summary>
	public void Remove(FriendInfo info)
	{
		if(m_FriendsInfo.Remove(info))
		{
			foreach(FriendsRowUI row in m_Rows)
			{
				row.Clear();
			}
			
			int cur = 0;
			foreach(FriendInfo friend in m_FriendsInfo)
			{
				if(m_Rows[cur].IsFull())
				{
					cur++;
				}
				m_Rows[cur].Add(friend);
			}
			
			// Only the last row is checked. It is dropped from the scroll list and from m_Rows
			// when it is empty, but never when it is the only row, so firstRow stays.
			if(m_Rows.Count > 1 && m_Rows[m_Rows.Count-1].IsEmpty())
			{
				friendsList.RemoveItem(m_Rows[m_Rows.Count-1].GetComponent<UIListItemContainer>(), true);
				m_Rows.RemoveAt(m_Rows.Count - 1);
			}
		}
	}
	
	/// <summary>
	/// Row objects are kept and only emptied, so a refill through Add reuses them.
	/// </summary>
	private void Clear()
	{
		m_FriendsInfo.Clear();
		foreach(FriendsRowUI row in m_Rows)
		{
			row.Clear();
		}
	}
	
	private FriendsRowUI AddEmptyRow()
	{
		GameObject go = Instantiate(emptyRow) as GameObject;
		FriendsRowUI row = go.GetComponent<FriendsRowUI>();
		m_Rows.Add(row);
		friendsList.AddItem(go);
		return row;
	}

	private void OnChallenge(IUIObject uo)
	{
		if (selected != null) {
			// The stamina check uses kRefreshPVPPlayerStamina, while the battle itself deducts
			// kStaminaConsumePerPVPBattle in QueryChallengePlayerResult.
			if(m_PlayerMgr.localPlayer.stamina < PlayerDefault.kRefreshPVPPlayerStamina) {
				GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_OUTOFSTAMINA", "LOC_MSG_OK", null);
			}
			else {
				PlayerNetwork.QueryPlayer(m_PlayerMgr.localPlayer.magicCode, false, selected.magicCode, QueryChallengePlayerResult);
			}
		}
	}

	private void OnTapReturnHome(IUIObject uo)
	{
		Home.Enter(string.Empty);
	}
	
	private void OnRemove(IUIObject uo)
	{
		if (selected != null) {
			string[] codes = new string[] {selected.magicCode};
			PlayerNetwork.FriendRemove(m_PlayerMgr.localPlayer.magicCode, codes, RemoveFriendResult);
		}
	}
	
	private void OnAddFriend(IUIObject uo)
	{
		// Checks run in order: numeric format, own code, already in the local friend list. Only
		// then is a request sent.
		if(IsNumber(magicCodeTxt.Content))
		{
			if(magicCodeTxt.Content == m_PlayerMgr.localPlayer.magicCode) {
				GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_MAGICCODE_ERROR", "LOC_MSG_OK", null);
			}
			else if(m_FriendsInfo.Find(info => info.magicCode == magicCodeTxt.Content) != null) {
				GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_MAGICCODE_EXISTED", "LOC_MSG_OK", null);
			}
			else {
				PlayerNetwork.FriendAdd(m_PlayerMgr.localPlayer.magicCode, new string[] {magicCodeTxt.Content}, AddFriendResult);
			}
		}
		else
		{
			GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_MAGICCODE_ERROR", "LOC_MSG_OK", null);
		}
	}
	
	private void OnTapGift()
	{
		PlayerNetwork.GetPlayerGiftList(m_PlayerMgr.localPlayer.magicCode,
			delegate(PlayerGift[] gifts, int errCode) {
				if (errCode == PlayerNetwork.ERR_CONNECT_ERROR) {
					GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NETWORK_DISCONNECT", "LOC_MSG_OK", null);
				}
				else if(gifts != null && gifts.Length > 0) {
					GameObject go = Instantiate(giftListObj) as GameObject;
					go.GetComponent<PlayerGiftsMsgBox>().gifts = gifts;
				}
				else {
					GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NO_PRESENT", "LOC_MSG_OK", null);
				}
			}
		);
	}
	
	private void QueryChallengePlayerResult(PlayerUnitedData playerData, int errCode)
	{	
		if(playerData != null) {
			// The opponent becomes a hidden AI player and is persisted. Stamina is spent and saved
			// before the attributes are initialized and the PVP battle starts.
			Player player = m_PlayerMgr.CreatePlayer(playerData);				
			player.type = CreatureType.AIPLAYER;
			player.SetVisible(false);
			player.Persist();	
			
			m_PlayerMgr.localPlayer.stamina -= PlayerDefault.kStaminaConsumePerPVPBattle;
			m_PlayerMgr.SavePlayerData();			

			player.InitializeAttributes();
			player.pet.InitializeAttributes();
			
			BattleManager.enemy = player;
			BattleManager.BattleStart(BattleType.PVP, GameScene.kFriend, -1);
		}
		else {
			GlobalUI.ShowNetworkError(errCode);
		}
	}
	
	private void AddFriendResult(bool success, int errCode)
	{
		if (success) {
			GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_FRIEND_REQUEST_SENDED", "LOC_MSG_OK", null);
		}
		else {
			if (errCode == PlayerNetwork.ERR_CONNECT_ERROR) {
				GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NETWORK_DISCONNECT", "LOC_MSG_OK", null);
			}
			else {
				GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_MAGICCODE_ERROR", "LOC_MSG_OK", null);
			}
		}
	}
	
	private void RemoveFriendResult(bool success, int errCode)
	{
		// Error code 1204 is handled like success, so the friend is removed locally as well.
		if(success || (errCode == 1204)) {
			Remove(selected);
			selected = null;
		}
		else {
			GlobalUI.ShowNetworkError(errCode);
		}
	}
	
	private bool IsNumber(String input)
	{
    	// An optional minus and digits, optionally followed by a dot and digits. "12", "-3" and
    	// "4.50" match, while "" and "1." do not.
    	String pattern = @"^-?\d+$|^(-?\d+)(\.\d+)?$";
		Regex reg = new Regex(pattern);
		return reg.IsMatch(input);
	}
}
