/*
 * Runs the spell shop screen: tapping a spell icon opens an info panel for the next level that
 * icon can learn, and the learn button pays gold, adds the spell to the local player and saves.
 * ShowSpellInfo must run before UpdateSpellInfo, OnLearnSpell or DidLearnSpell, because they all
 * read the selected icon and the shown level index it sets. After each purchase, DidLearnSpell
 * advances that index and redraws the panel, so the player can keep buying levels without
 * reopening it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpellUIManager : MonoBehaviour
{
	public SpriteText levelLabel;
	public PlayerInfoMinGUI playerInfoGUI;
	public LearnSpellUI learnSpellUI;

	public UIButton returnHomeButton;
	public UIButton helpButton;
	public UIButton backButton;
	public UIButton learnButton;

	// spell info
	public SpriteText		passiveFlag;
	public Color			spellLevelTxtColor = Color.white;
	public Color			spellMaxLevelTxtColor = Color.white;
	public GameObject		spellInfo;
	public LocalLabel		spellName;
	public LocalLabel		spellDesc;
	public Transform		spellElemIconPos;
	public SpriteText		spellPrice;
	public SpriteText		learnLabel;
	public SpriteText		levelRequireLabel;
	public GameObject		learnSpellEffect;
	public GameObject		level20Tutorial;

	public GameObject		lockedSpellPanel;
	public GameObject		unlockSpellPanel; // spell name, level,desc,price,level require,element,passive label

	private SpellUI m_SelectedIcon;
	private int m_ShowingSpellLevel;
	private PlayerManager m_PlayerMgr;
	private GameObject m_SpellElemIcon;


    void Start() 
    {
		m_PlayerMgr = GO.Get<PlayerManager>();

		returnHomeButton.SetValueChangedDelegate(OnTapReturnHome);
		helpButton.SetValueChangedDelegate(OnTapHelp);
		backButton.SetValueChangedDelegate(OnTapBack);
		learnButton.SetValueChangedDelegate(OnLearnSpell);

		// The info panel starts hidden by scaling it to zero rather than deactivating it;
		// ShowSpellInfo and HideSpellInfo toggle the same scale.
		spellInfo.transform.localScale = Vector3.zero;

		levelLabel.Text = System.Convert.ToString(m_PlayerMgr.localPlayer.level);

		GameEventMgr.Fire(GameEventType.PLAY_BGM);

		// special tutorial
		if(m_PlayerMgr.localPlayer.level >= 20)
		{
			List<PlayerSpell> specialSpells = m_PlayerMgr.localPlayer.spells.FindAll(s=>s.spell.element == Spell.Element.Special);
			// The persisted key is written before the tutorial is spawned, so it appears at most
			// once per install, and only for a level-20+ player who owns no Special-element spell.
			if(specialSpells.Count == 0 && !PersistValue.HasValue("20_TUTORIAL") )
			{
				PersistValue.SetInt("20_TUTORIAL", 1);
				Instantiate(level20Tutorial);
			}
		}
	}


	/// <summary>
	/// The shown level is the index into spell.levels of the next purchase. For example, an icon at
	/// level 2 that is not maxed shows levels[3]; a maxed icon keeps its own level, so the panel
	/// shows its current data.
	/// </summary>
	public void ShowSpellInfo(SpellUI spellIcon)
	{
		m_SelectedIcon = spellIcon;

		m_ShowingSpellLevel = m_SelectedIcon.level;
		if(!m_SelectedIcon.maxLevel) m_ShowingSpellLevel++;

		spellInfo.transform.localScale = Vector3.one;
		UpdateSpellInfo();

	}

	public void HideSpellInfo()
	{
		m_SelectedIcon = null;
		m_ShowingSpellLevel = 0;
		spellInfo.transform.localScale = Vector3.zero;
	}

	
	private void OnTapHelp(IUIObject uo)
	{
		GlobalUI gui = GO.Get<GlobalUI>();
		gui.ShowHelpMsgBox("LOC_MSG_HELP_MAGIC");
	}

	private void UpdateSpellInfo()
	{
		// spell name
		spellName.stringKey = m_SelectedIcon.spell.nameKey;
		// Description, price and level requirement all come from the same levels entry, so
		// m_ShowingSpellLevel must be a valid index into spell.levels.
		spellDesc.stringKey = m_SelectedIcon.spell.levels[m_ShowingSpellLevel].desc;
		
		// price
		spellPrice.Text = Utility.NumberToString(m_SelectedIcon.spell.levels[m_ShowingSpellLevel].gold);
		
		// level require
		if(m_PlayerMgr.localPlayer.level < m_SelectedIcon.spell.levels[m_ShowingSpellLevel].level)
		{
			lockedSpellPanel.SetActiveRecursively(true);
			unlockSpellPanel.SetActiveRecursively(false);
		}
		else
		{
			lockedSpellPanel.SetActiveRecursively(false);
			unlockSpellPanel.SetActiveRecursively(true);
		}
		
		// element icon
		Destroy(m_SpellElemIcon);
		if(m_SelectedIcon.spell.passive)
		{
			passiveFlag.Hide(false);
		}
		else
		{
			passiveFlag.Hide(true);
			m_SpellElemIcon = Instantiate(m_SelectedIcon.spell.icon) as GameObject; 
			m_SpellElemIcon.transform.parent = spellElemIconPos;
			Utility.ResetLocalTransform(m_SpellElemIcon.transform);
		}

		// hide learn button if max level
		if(m_SelectedIcon.maxLevel)
			learnButton.transform.localScale = Vector3.zero;
		else
			learnButton.transform.localScale = Vector3.one;

		
		// level require
		if(m_PlayerMgr.localPlayer.level < m_SelectedIcon.spell.levels[m_ShowingSpellLevel].level)
		{
			learnLabel.Hide(true);
			learnButton.Hide(true);
			EZGUIHelper.ShowControlRecursively(levelRequireLabel.gameObject, true);
			levelRequireLabel.Text = Utility.LevelString(m_SelectedIcon.spell.levels[m_ShowingSpellLevel].level);
				
			
		}
		else
		{
			learnLabel.Hide(false);
			learnButton.Hide(false);
			EZGUIHelper.ShowControlRecursively(levelRequireLabel.gameObject, false);
		}
		
		// Runs last so the localization keys assigned above are resolved into text.
		GO.Get<Language>().UpdateUI(spellInfo);
	}

	private void OnTapReturnHome(IUIObject obj)
	{
		Home.Enter(string.Empty);
	}


	void OnTapBack(IUIObject obj)
	{
		if(m_SelectedIcon != null) m_SelectedIcon.DeSelect();
		HideSpellInfo();
	}

	public void OnLearnSpell(IUIObject obj)
	{
		GlobalUI gui = GO.Get<GlobalUI>();

		if(m_PlayerMgr.localPlayer.HasEnoughMoney(Item.Currency.GOLD, m_SelectedIcon.spell.levels[m_ShowingSpellLevel].gold))
		{
			// The first purchase of a non-passive spell is handed to learnSpellUI instead of being
			// learned here; passive spells and later levels are learned directly.
			if(!m_SelectedIcon.spell.passive && m_ShowingSpellLevel == 0)
			{
				// learn element
				learnSpellUI.Show(m_SelectedIcon.spell);
			}
			else
			{
				DidLearnSpell();
				
				// fire the effect
				Instantiate(learnSpellEffect);
			}
		}
		else
		{
			gui.ShowMsgBox("LOC_MSG_NO_ENOUGH_GOLD", "LOC_MSG_OK");
		}
	}

	/// <summary>
	/// The order matters: gold is paid and the spell is added at the current shown level before
	/// that index is advanced, so the cost and level match what the panel displayed.
	/// </summary>
	public void DidLearnSpell()
	{
		GameEventMgr.Fire(GameEventType.LEARN_SPELL_SUCCESS);

		// deduct gold
		m_PlayerMgr.localPlayer.PayMoney(Item.Currency.GOLD, m_SelectedIcon.spell.levels[m_ShowingSpellLevel].gold);

		// Element totals are compared before and after AddSpell; a rise means learning this spell
		// unlocked a new spot, which the player is told about.
		int elemCountBefore = PlayerElements.CalcTotalElementsCount(m_PlayerMgr.localPlayer);
		
		m_PlayerMgr.localPlayer.AddSpell(m_SelectedIcon.spell, m_ShowingSpellLevel, 1f);

		int elemCountAfter = PlayerElements.CalcTotalElementsCount(m_PlayerMgr.localPlayer);

		// do deal with element stone - element count
		if(elemCountAfter > elemCountBefore)
		{
			GlobalUI gui = GO.Get<GlobalUI>();
			gui.ShowMsgBox("LOC_MSG_NEW_SPOT_UNLOCKED", "LOC_MSG_OK");
		}

		m_SelectedIcon.LevelUp();

		// Moves the panel on to the next level, unless the icon has just reached its maximum
		// level.
		if(!m_SelectedIcon.maxLevel) m_ShowingSpellLevel++;
		UpdateSpellInfo();

		playerInfoGUI.UpdateUI();
		m_PlayerMgr.SavePlayerData();
	}


}
