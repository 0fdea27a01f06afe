/*
 * Shows the selection screen for one map spot: a background model, one button per unit in
 * MapManager.currentUnits and icons for the player's active boost items. Tapping an item slot
 * applies its gold, crystal, health, damage or attack effect right away; tapping a monster opens
 * its info panel, and confirming that panel starts the fight through BattleManager. Show is called
 * when the screen returns, re-disabling used slots and checking whether every monster is done. On
 * a full clear it unlocks spots or the next area, pays the spot rewards and leaves the spot, with
 * level-up notices shown first where pending. Player-info update events keep the item and crystal
 * counters current.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleSelectUI : MonoBehaviour
{
	public Camera spotCamera;
	public Camera barCamera;
	public AudioSource bgm;
	public UIButton background;
	public UIButton quitSpotButton;
	public Transform modelPosition;
	public GameObject playerInfoBar;
	public GameObject treasureObject;
	public GameObject energyConsumeObject;
	public GameObject monsterInfoObject;
	public GameObject hpButtonObject;
	public SpriteText hpItemCountLabel;
	public SpriteText crystalCountLabel;
	public string[] modelObjectRes;
	public UIButton[] unitButtons;
	public UIButton[] bossButtons;
	public UIStateToggleBtn[] buffItems;
	
	private PlayerManager m_PlayerMgr;
	/// <summary>
	/// One entry per unit in MapManager.currentUnits, in the same order; filled once by
	/// InitButtonState.
	/// </summary>
	private List<UIButton> m_Buttons = new List<UIButton>();
	/// <summary>
	/// Blocks opening a second monster panel once a fight has been started from this screen; Show
	/// resets it.
	/// </summary>
	private bool m_BattleStart;
	
	public void Show()
	{
		// Resets the guard so monsters can be tapped again after returning from a fight.
		m_BattleStart = false;
		UpdateButtonState();
		
		quitSpotButton.Hide(false);
		background.Hide(false);
		
		spotCamera.enabled = true;
		barCamera.enabled = true;
		playerInfoBar.SetActiveRecursively(true);
		
		bgm.Play();
		
		// update player info
		GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

		// check level up
		if (m_PlayerMgr.levelUpNotif)
		{
			// close msgbox and check does clear
			GO.Get<GlobalUI>().ShowLevelUp(delegate (bool ok) {
				// Runs only after the level-up box closes, so the reward box never opens on top of
				// it.
				CheckDoesClear(false);
			});
		}
		else
		{
			CheckDoesClear(false);
		}
	}
	
	public void Hide()
	{
		// Invoke looks the method up by name, so renaming DoHide breaks this silently; the 0.5 s
		// delay hides the widgets later instead of in this frame.
		Invoke("DoHide", 0.5f);
	}
	
	private void DoHide()
	{
		quitSpotButton.Hide(true);
		background.Hide(true);
		playerInfoBar.SetActiveRecursively(false);
		
		spotCamera.enabled = false;
		barCamera.enabled = false;
	}
	
	private void CheckDoesClear(bool delayAnim)
	{
		// Only unused monsters count; item slots never block a clear.
		List<MapUnit> undones = MapManager.currentUnits.FindAll( i => !i.used && i is MapMonster );
		
		if (undones.Count == 0) // spot clear
		{
			string msg;
			
			// A null list means the spot unlocks nothing, so no map progress is saved and only the
			// quest reward is shown.
			if (MapManager.nextUnlockSpots != null)
			{		
				if (MapManager.nextUnlockSpots.Count == 0) // all spot cleared, unlock new area
				{
					// The area counter stops at kLastArea; the call that would pass it sets
					// allAreaClear instead.
					if (MapArchive.lastUnlockedArea < PlayerDefault.kLastArea)
						MapArchive.lastUnlockedArea += 1; // exclude maxArea
					else
						MapArchive.allAreaClear = true;
			
					MapManager.lastSpotClear = true;
				}
				
				// hunt chance add
				m_PlayerMgr.localPlayer.huntChance += PlayerDefault.kHuntChanceClearNewSpot;
				
				// unclocked spot map data save
				MapArchive.unlockedSpots = MapManager.nextUnlockSpots;
		        MapArchive.SaveAll();
	        
				msg = "LOC_MSG_LEVEL_CLEAR";
			}
			else // sideBarSpot can has no nextUnlockSpots
			{
				msg = "LOC_MSG_QUEST_REWARD";
			}
			
			// Rewards are granted only when the box is closed, and the spot is left afterwards,
			// after any level-up box.
			GO.Get<GlobalUI>().ShowRewardMsgBox(msg, MapManager.currentSpotRewards, delayAnim, delegate(bool ok) {
				Rewards.RewardPlayer(MapManager.currentSpotRewards);
				
				// close msgbox and quit spot battle
				if (m_PlayerMgr.levelUpNotif)
				{
					GO.Get<GlobalUI>().ShowLevelUp(delegate (bool ok2) {
						GO.Get<BattleManager>().QuitSpot();						
					});
				}
				else
				{
					GO.Get<BattleManager>().QuitSpot();
				}
			});
		}
	}
	
	private void UpdateUI()
	{
		// hp item count
		hpItemCountLabel.Text = m_PlayerMgr.localPlayer.GetSpecialItemCount(SpecialItem.Type.Health).ToString();
		
		// DE count
		crystalCountLabel.Text = m_PlayerMgr.localPlayer.crystal.ToString();
	}
	
	private void OnEnable()
	{
		GameEventMgr.RegisterHandler(OnEvent);
	}
	
	private void OnDisable()
	{
		GameEventMgr.RemoveHandler(OnEvent);
	}

	/// <summary>
	/// Runs before Start, so the player manager and model exist before the buttons are built.
	/// </summary>
	private void Awake()
	{
		m_PlayerMgr = GO.Get<PlayerManager>();
		RandomModel();
	}
		
	// Use this for initialization
	private void Start ()
	{
		// input handler
		quitSpotButton.SetValueChangedDelegate(OnQuitSpot);
		
		// Each mask holds just the layer of that camera's own GameObject, e.g. layer 9 gives 1 <<
		// 9 = 512.
		UIManager.instance.AddCamera(spotCamera, (LayerMask)(1 << spotCamera.gameObject.layer), float.PositiveInfinity, 0);
		UIManager.instance.AddCamera(barCamera, (LayerMask)(1 << barCamera.gameObject.layer), float.PositiveInfinity, 0);
		
		// Active boosts fill buffItems from slot 0 with no gaps, in the fixed order damage, armor,
		// HP, EXP, so the array needs as many slots as boosts can be active at once (up to four
		// here).
		int index = 0;
		if (m_PlayerMgr.localPlayer.HasBattleBoostItem(SpecialItem.Type.MagicEnhance))
		{
			buffItems[index].Hide(false);
			buffItems[index].SetToggleState("Dmg Buff");
			index++;
		}
		if (m_PlayerMgr.localPlayer.HasBattleBoostItem(SpecialItem.Type.ArmorEnhance))
		{
			buffItems[index].Hide(false);
			buffItems[index].SetToggleState("Armor Buff");
			index++;
		}
		if (m_PlayerMgr.localPlayer.HasBattleBoostItem(SpecialItem.Type.HealthEnhance))
		{
			buffItems[index].Hide(false);
			buffItems[index].SetToggleState("HP Buff");
			index++;
		}
		if (m_PlayerMgr.localPlayer.HasBattleBoostItem(SpecialItem.Type.ExpEnhance))
		{
			buffItems[index].Hide(false);
			buffItems[index].SetToggleState("EXP Buff");
			index++;
		}
		
		InitButtonState();
		UpdateUI();
	}
	
	private void RandomModel()
	{
		GameObject model = null;
		// A valid battleScene index selects its own model; any other value picks a random entry
		// (Range's int upper bound is exclusive).
		if (BattleManager.battleScene >= 0 && BattleManager.battleScene < modelObjectRes.Length)
		{
			model = Instantiate(Resources.Load(modelObjectRes[BattleManager.battleScene])) as GameObject;
		}
		else
		{
			model = Instantiate(Resources.Load(modelObjectRes[UnityEngine.Random.Range(0, modelObjectRes.Length)])) as GameObject;
		}
		
		model.transform.parent = modelPosition;
		Utility.ResetLocalTransform(model.transform);
	}

	/// <summary>
	/// Bosses use bossButtons in order; regular monsters and items both consume unitButtons, and an
	/// item gets a freshly instantiated HP button parented under its unit slot. The arrays must
	/// hold at least that many entries.
	/// </summary>
	private void InitButtonState()
	{
		int unitIndex = 0, bossIndex = 0;
		
		for (int index = 0, length = MapManager.currentUnits.Count; index < length; index++)
		{
			UIButton button = null;
			
			if (MapManager.currentUnits[index] is MapMonster)
			{
				MapMonster mon = MapManager.currentUnits[index] as MapMonster;
				
				if (mon.boss)
				{
					button = bossButtons[bossIndex++];
				}
				else
				{
					button = unitButtons[unitIndex++];
				}
			}
			else
			{
				button = (Instantiate(this.hpButtonObject) as GameObject).GetComponent<UIButton>();
				button.transform.parent = unitButtons[unitIndex++].transform;
				Utility.ResetLocalTransform(button.transform);
			}
			
			button.Hide(false);
			button.Data = MapManager.currentUnits[index];
			button.SetValueChangedDelegate(this.OnTapSlot);
			
			m_Buttons.Add(button);
		}
	}
	
	/// <summary>
	/// Only disables; a button is never re-enabled here, and every Data entry must be a MapUnit.
	/// </summary>
	private void UpdateButtonState()
	{
		foreach (UIButton button in m_Buttons)
		{
			MapUnit unit = button.Data as MapUnit;
			if (unit.used)
			{
				button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			}
		}
	}
	
	private void OnTapSlot(IUIObject uo)
	{
		UIButton button = uo as UIButton;
		MapUnit unit = button.Data as MapUnit;
		
		// avoid tween animation interrupt battle UI animation will cause e.g. fireball animator disabled
		if (unit is MapItem)
		{
			// The slot is disabled before the effect is applied, so a second tap can't collect the
			// item twice.
			var item = unit as MapItem;
			button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			GainItem(item);
			Utility.FireAllTweenEvent(button.gameObject);
		}
		
		// The info panel's callback starts the fight whatever its bool argument says.
		if (unit is MapMonster && !m_BattleStart)
		{
			MapMonster mon = unit as MapMonster;

			GameObject infoUIObject = Instantiate(this.monsterInfoObject) as GameObject;
			BattleMonsterInfoUI infoUI = infoUIObject.GetComponent<BattleMonsterInfoUI>();
			infoUI.monster = mon;
			infoUI.callback = delegate(bool ok) {
				GO.Get<BattleManager>().FightMonster(mon);
				m_BattleStart = true;
				bgm.Pause();
			};
		}
	}
	
	private void GainItem(MapItem item)
	{
		// Marked used before the effects so UpdateButtonState keeps the slot disabled after later
		// refreshes.
		item.used = true;
		
		// show tween
		GameObject treasureObj = Instantiate(this.treasureObject) as GameObject;
		TreasureBoxUI treasureBox = treasureObj.GetComponent<TreasureBoxUI>();

		// parameter convert to battle scale
		switch (item.type)
		{
			// gold
			case MapItem.Type.Gold:
				int gold = Mathf.FloorToInt(item.amount);
				m_PlayerMgr.localPlayer.gold += gold;
				
				treasureBox.type = TreasureType.Gold;
				treasureBox.amountText = gold.ToString();
				break;
		
			// crystal
			case MapItem.Type.Crystal:
				int crystal = Mathf.FloorToInt(item.amount);
				m_PlayerMgr.localPlayer.crystal += crystal;

				treasureBox.type = TreasureType.Crystal;
				treasureBox.amountText = crystal.ToString();
				break;
				
			case MapItem.Type.Health:
				// Health items and traps scale with total health, e.g. healthTotal 200 and amount
				// 0.25 heal or cost 50.
				float heal = m_PlayerMgr.localPlayer.healthTotal * item.amount;
				m_PlayerMgr.localPlayer.health += heal;
				
				treasureBox.type = TreasureType.HP;
				treasureBox.amountText = Mathf.FloorToInt(heal).ToString();
				break;
				
			case MapItem.Type.Damage:
				float damage = m_PlayerMgr.localPlayer.healthTotal * item.amount;
				m_PlayerMgr.localPlayer.health -= damage;
				
				treasureBox.type = TreasureType.Trap;
				treasureBox.amountText = Mathf.FloorToInt(damage).ToString();
				break;
				
			case MapItem.Type.AttackBonus:
				float attackBonus = m_PlayerMgr.localPlayer.damage * item.amount;
				// add a limitation to higher level god fire wand
				if(attackBonus < 5)
					attackBonus = 5;
				m_PlayerMgr.localPlayer.damage += attackBonus;
				
				treasureBox.type = TreasureType.AtkBuff;
				treasureBox.amountText = Mathf.FloorToInt(attackBonus).ToString();
				break;
		}
		
		GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
		
		// Passes true so the reward box delays its animation after the treasure tween.
		CheckDoesClear(true);
	}
	
	
	
	private bool OnEvent(GameEvent evt)
	{
		if (evt.type == GameEventType.GUI_PLAYER_INFO_UPDATE)
		{
			UpdateUI();
		}
		
		// Returns true for every event type.
		return true;
	}
	
	private void OnQuitSpot(IUIObject uo)
	{
		GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_CHANGE_SPOT", "LOC_MSG_OK", delegate(bool ok) {
			if (ok)
			{
				GO.Get<BattleManager>().QuitSpot();
				
				// Set only when the player confirms leaving the spot.
				MapManager.spotBattleLose = true;
			}
		});
	}
}
