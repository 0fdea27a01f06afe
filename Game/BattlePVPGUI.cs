/*
 * Runs the arena (PVP) lobby screen: Start wires every button, hides the local player model, fires
 * the scene-entry events and decides whether the free-refresh button or the paid cooldown-clear
 * button is shown. A 600-second battle cooldown is measured from
 * PersonalInfoMgr.lastPVPBattleTime; while it runs, opponents can't be chosen and clearing it
 * costs crystals by remaining minutes. A separate free-refresh countdown starts once a
 * next-refresh time has been stored and Start has run, in whichever order those happen. Tapping an
 * undefeated opponent opens the VS screen, and the recover button sells one stamina at a price
 * that rises with each purchase on the same day.
 */
using UnityEngine;
using System;

public class BattlePVPGUI : MonoBehaviour
{
	public GameObject levelUpObject;
	public GameObject createPlayerUI;
	public GameObject mainCamera;
	public UIButton returnHomeButton;
	public UIButton helpButton;
	public UIButton recoverButton;
	public UIButton freeRefreshButton;
	public UIButton rankButton;
	public SpriteText freeRefreshLabel;
	public CountdownLabel remainTimeCountdown;
	public UIButton clearCDButton;
	public SpriteText clearCDCosts;
	public CountdownLabel clearCDCountdown;
	public BattlePVPManager pvpManager;
	public GameObject vsUIObject;
	public GameObject showMcUI;
	public GameObject payToRecoverObject;
	public GameObject battleCooldownObject;
	public GameObject battleCooldownCompleteObject;
	public GameObject recoverSuccessObject;
	public UIButton[] playerButtons;

	private PlayerManager m_PlayerMgr;
	/// <summary>
	/// -1 means no next-refresh time has been received yet; Start only starts the refresh countdown
	/// when this differs from -1.
	/// </summary>
	private long m_NextFreeRefreshTime = -1;
	/// <summary>
	/// Not read or written anywhere in this class.
	/// </summary>
	private int m_NextFreeRefreshSeconds;
	/// <summary>
	/// Set once Start has wired the widgets, so NextFreeRefreshTime knows whether it may start the
	/// countdown immediately or must leave it to Start.
	/// </summary>
	private bool m_Started = false;
	
	// Use this for initialization
	private void Start ()
	{	
		m_PlayerMgr = GO.Get<PlayerManager>();
		m_Started = true;

		remainTimeCountdown.showHours = false;	// disable hours format
	
		returnHomeButton.SetValueChangedDelegate(OnTapReturnHome);
		helpButton.SetValueChangedDelegate(OnTapHelp);
		recoverButton.SetValueChangedDelegate(OnTapRecover);
		freeRefreshButton.SetValueChangedDelegate(OnTapFreeRefresh);
		clearCDButton.SetValueChangedDelegate(OnTapClearCD);
		rankButton.SetValueChangedDelegate(OnTapRank);
		
		// disable local player model display
		m_PlayerMgr.localPlayer.SetVisible(false);
		
		// start cool down count if need
		if (m_NextFreeRefreshTime != -1)
			StartNextFreeRefreshCountDown();

		// buttons
		foreach (UIButton button in playerButtons)
			button.SetValueChangedDelegate(this.OnTapPlayer);
		
		GameEventMgr.Fire(GameEventType.PLAY_BGM);
		GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
		GameEventMgr.Fire(GameEventType.LEVEL_DID_LOAD, "levelName", GameScene.kMirrorWorld);
		GO.Get<GlobalUI>().CheckLevelUp();
		
		// registration
		if (!m_PlayerMgr.playerRegistered && GO.Get<Tutorial>() == null)
		{
			GameObject register = GameObject.Instantiate(this.createPlayerUI) as GameObject;
			register.GetComponent<RegisterPlayerUI>().showMcUI = showMcUI;
		}
		
		// player choose timer start
		int remainSeconds = GetClearCDRemainSeconds();
		
		// While the cooldown runs, the paid clear button replaces the free-refresh button, and the
		// countdown refreshes the crystal cost on each tick and swaps the buttons back when it
		// ends.
		if (remainSeconds > 0)
		{
			freeRefreshButton.gameObject.SetActiveRecursively(false);
			clearCDButton.gameObject.SetActiveRecursively(true);
			clearCDCountdown.showHours = false;		// disable hours format
			clearCDCountdown.Begin(remainSeconds, BattleCDAvailable, UpdateClearCDCosts);
		}
		else
		{
			freeRefreshButton.gameObject.SetActiveRecursively(true);
			clearCDButton.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Seconds left of the 600-second cooldown since the last PVP battle; zero or negative means
	/// battles are allowed. Example: a battle 125 s ago leaves 475.
	/// </summary>
	private int GetClearCDRemainSeconds()
	{
		TimeSpan diff = Utility.GetCurrentTime() - Utility.ToDateTime(PersonalInfoMgr.lastPVPBattleTime);
		return 600 - Mathf.FloorToInt((float)diff.TotalSeconds);
	}
	
	private void UpdateClearCDCosts(int remainSeconds)
	{
		// One crystal per started minute: 475 s gives 475/60 + 1 = 8; the final 59 seconds still
		// cost 1.
		clearCDCosts.Text = (remainSeconds / 60 + 1).ToString();
	}
	
	private void BattleCDAvailable()
	{
		freeRefreshButton.gameObject.SetActiveRecursively(true);
		clearCDButton.gameObject.SetActiveRecursively(false);
	}

	private void OnTapHelp(IUIObject uo)
	{
		GO.Get<GlobalUI>().ShowHelpMsgBox("LOC_MSG_HELP_ARENA");
	}
	
	/// <summary>
	/// The day offset treats every year and month as fixed lengths from PlayerDefault, so only
	/// offset == 0 counts as the same day as the last purchase.
	/// </summary>
	private void OnTapRecover(IUIObject uo)
	{
		DateTime lastBuyStaminaDateTime = Utility.ToDateTime(PersonalInfoMgr.buyStaminaTime);
		DateTime now = Utility.GetCurrentTime();
	    int offset = (now.Year - lastBuyStaminaDateTime.Year) * PlayerDefault.kDaysOfYear + 
	    				(now.Month - lastBuyStaminaDateTime.Month) * PlayerDefault.kDaysOfMonth + 
	                    (now.Day - lastBuyStaminaDateTime.Day);
	    
	    int needCrystal = 2;
	    int buyCount = 0;
	                    
	    // Same day: the price grows by 2 per earlier purchase, e.g. a third purchase (buyCount 2)
	    // costs 6. On any other day buyCount stays 0, so the price is 2 and the stored count
	    // restarts at 1.
	    if (offset == 0)
	    {
	        // buy count add
	        buyCount = PersonalInfoMgr.buyStaminaCount;
	        needCrystal = 2 + 2 * buyCount;
	    }
			
		// popup confirmation box
		GameObject confirmObject = GameObject.Instantiate(payToRecoverObject) as GameObject;
		NotEnoughMsgBox messageBox = confirmObject.GetComponent<NotEnoughMsgBox>();

		messageBox.messageLabel.SetKey("LOC_MSG_RECOVER_STAMINA");
		messageBox.messageLabel2.SetKey("LOC_MSG_PRICE_RESET");
		messageBox.countLabel.Text = needCrystal.ToString();
		
		// Payment happens only on confirmation; buyCount and needCrystal are captured when the box
		// opens, not when it is confirmed.
		messageBox.callback = delegate(bool ok) {
			if (ok)
			{
				if (m_PlayerMgr.localPlayer.PayMoney(Item.Currency.CRYSTAL, needCrystal))
				{
					PersonalInfoMgr.buyStaminaTime = Utility.GetCurrentFileTime();
					PersonalInfoMgr.buyStaminaCount = buyCount + 1;
					
					// recover stamina
					m_PlayerMgr.localPlayer.stamina += 1;
					GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE); 
					GameObject.Instantiate(recoverSuccessObject);
				}
				else
				{
					GO.Get<GlobalUI>().ShowMoneyNotEnough("LOC_MSG_NO_ENOUGH_CRYSTAL");
				}
			}
			
		};
	}
	
	private void OnTapClearCD(IUIObject uo)
	{
		// Same cost formula as UpdateClearCDCosts.
		int needCrystal = GetClearCDRemainSeconds() / 60 + 1;
		if (m_PlayerMgr.localPlayer.PayMoney(Item.Currency.CRYSTAL, needCrystal))
		{
			// Pushing the last battle time 100 days back makes GetClearCDRemainSeconds strongly
			// negative, so the cooldown reads as finished everywhere.
			PersonalInfoMgr.lastPVPBattleTime = Utility.GetFileTime(Utility.GetCurrentTime().AddDays(-100));
			BattleCDAvailable();
			GameObject.Instantiate(battleCooldownCompleteObject);
		}
		else
		{
			GO.Get<GlobalUI>().ShowMoneyNotEnough("LOC_MSG_NO_ENOUGH_CRYSTAL");
		}
	}
	
	/// <summary>
	/// Stores the time for the free-refresh countdown; if Start hasn't run yet, Start will begin
	/// the countdown instead.
	/// </summary>
	private void NextFreeRefreshTime(long time)
	{
		m_NextFreeRefreshTime = time;
		if (!m_Started) return;
		StartNextFreeRefreshCountDown();
	}
	
	private void StartNextFreeRefreshCountDown()
	{
		// Time already reached: the refresh is enabled at once and no countdown starts.
		TimeSpan diff = Utility.ToDateTime(m_NextFreeRefreshTime) - Utility.GetCurrentTime();
		if (diff.TotalSeconds <= 0)
		{
			freeRefreshButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			EZGUIHelper.ShowControlRecursively(freeRefreshLabel.gameObject, true);
			return;
		}

		freeRefreshButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		EZGUIHelper.ShowControlRecursively(freeRefreshLabel.gameObject, false);
		// Rounds up so a 0.2 s remainder still shows and counts one second.
		remainTimeCountdown.Begin(Mathf.CeilToInt((float)diff.TotalSeconds), FreeRefreshAvailable);
	}
	
	private void FreeRefreshAvailable()
	{
		EZGUIHelper.ShowControlRecursively(freeRefreshLabel.gameObject, true);
		freeRefreshButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}

	// player chosen from an opponent slot
    public void OnTapPlayer(IUIObject uo)
    {
        UIButton button = uo as UIButton;
        Player player = button.Data as Player;
        
        // Empty slots (no Player in Data) and opponents already beaten are ignored; otherwise the
        // cooldown decides between the VS screen and the cooldown notice.
        if (player != null && !pvpManager.DoesDefeatPlayer(player)) 
        {
        	if (GetClearCDRemainSeconds() <= 0)
            	ChoosePlayer(player); 
            else
            {
            	GameObject.Instantiate(battleCooldownObject);
            }
        }
    }
    
    public void ChoosePlayer(Player player)
    {
        // This checks the free-refresh stamina threshold; the battle's own cost,
        // kStaminaConsumePerPVPBattle, is subtracted later in BattleVSUI.DoChallenge.
        if (m_PlayerMgr.localPlayer.stamina < PlayerDefault.kRefreshPVPPlayerStamina)
        {
        	GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_OUTOFSTAMINA", "LOC_MSG_OK");
        }
        else
        {
        	GameObject battleVSUIObject = GameObject.Instantiate(this.vsUIObject) as GameObject;
	        BattleVSUI vsUI = battleVSUIObject.GetComponent<BattleVSUI>();
	        vsUI.enemy = player;
	        // The VS screen reads enemy and returnScene in its Start, which runs after these
	        // assignments.
	        vsUI.returnScene = GameScene.kMirrorWorld;
	    }
    }
    
	private void OnTapFreeRefresh(IUIObject uo)
	{
		if (m_PlayerMgr.localPlayer.stamina >= PlayerDefault.kRefreshPVPPlayerStamina)
		{
			// stamina is consumed in RefreshPlayerFromServer once players arrive
			pvpManager.RefreshPlayerFromServer(PlayerDefault.kRefreshPVPPlayerStamina);
		}
		else
		{
            GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_OUTOFSTAMINA", "LOC_MSG_OK");
		}
	}
	
	private void OnTapReturnHome(IUIObject uo)
	{
		Home.Enter( string.Empty );
	}
	
	private void OnTapRank(IUIObject uo)
	{
		LoadingThread.LoadLevelSync(GameScene.kLeaderBoards);
	}
}
