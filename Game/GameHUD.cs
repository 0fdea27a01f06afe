/*
 * Drives the battle heads-up display from game events. It shows damage and heal numbers, critical,
 * resist, combo and chain popups, freeze and stun markers, health bars, the element icon layout
 * and the monster element badge. OnEvent is registered only while the component is enabled, and it
 * checks each event type in turn. Most popups are cloned from prefab fields and destroyed after
 * kEffectLiveTime. Damage numbers are queued and released one per damageEffectSpawnInterval by a
 * repeating call started in Start, so a burst of hits appears spaced out. The handlers use the
 * managers and language fetched in Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameHUD : MonoBehaviour
{
    /// <summary>
    /// Seconds each timed popup lives before it is destroyed.
    /// </summary>
    public const float kEffectLiveTime = 5f;

    public Camera hudCamera;

    public LootingUI lootingUI;
    public CaptureUI captureUI;

    public SpriteText playerHp;
    public SpriteText aiHp;
    public GameObject battleText;
    public GameObject aiDamage;
    public GameObject aiCriticalEN;
    public GameObject aiCriticalCN;
    public GameObject aiResistEN;
    public GameObject aiResistCN;
    public GameObject aiPetResist;
    public GameObject aiFrost;
    public GameObject aiStun;
    public GameObject aiHealth;
    public GameObject playerDamage;
    public GameObject playerCriticalEN;
    public GameObject playerCriticalCN;
    public GameObject playerResistEN;
    public GameObject playerResistCN;
    public GameObject playerPetResist;
    public GameObject playerComboCN;
    public GameObject playerComboEN;
    public GameObject playerChainCN;
    public GameObject playerChainEN;
    public GameObject playerFrost;
    public GameObject playerStun;
    public GameObject playerHealth;

	public UIStateToggleBtn monsterElement;

    public ProgressBar playerHpBar;
    public ProgressBar aiHpBar;

    public UIButton angryPowerFull;

    /// <summary>
    /// Icon slots for battles with up to seven elements.
    /// </summary>
    public GameObject elementsPositionsRoot;
    public Transform[] elementsPositions;

    /// <summary>
    /// Icon slots used instead when a battle has more than seven elements.
    /// </summary>
    public GameObject elementsPositionsRoot2;
    public Transform[] elementsPositions2;

    /// <summary>
    /// Slots for the upcoming element icons, indexed in the same order as nextElements.
    /// </summary>
    public Transform[] nextElementsPositions;


    private PlayerManager m_PlayerMgr;
    private BattleManager m_BattleMgr;
    private Language m_Lang;

    /// <summary>
    /// The slot array picked by the last battle-state change. StartRearrangeElements parents icons
    /// into it, so a rearrange depends on a battle-state change having happened first.
    /// </summary>
    private Transform[] m_UsedElementsPositions;
    /// <summary>
    /// There is at most one enemy freeze marker and one enemy stun marker; the null checks on start
    /// events stop copies from stacking.
    /// </summary>
    private GameObject m_AiFrostEffect;
    private GameObject m_AiStunEffect;
    /// <summary>
    /// Only one battle text exists at a time, because ShowBattleText destroys the previous one
    /// before it creates the next.
    /// </summary>
    private GameObject m_BattleText;

    #region DAMAGE EFFECT
    /// <summary>
    /// A pending damage popup: the prefab to clone and the text to put on it.
    /// </summary>
    private class DamageEffect
    {
        public GameObject effect;
        public string number;
    }

    /// <summary>
    /// Also sets the delay before the first release. It is read once in Start, so later changes do
    /// not reschedule the repeating call.
    /// </summary>
    public float damageEffectSpawnInterval = 0.5f;
    Queue<DamageEffect> m_DamageEffects = new Queue<DamageEffect>();
    #endregion

    /// <summary>
    /// Chooses between the EN and CN prefab variants.
    /// </summary>
    private bool m_IsEnglish = true;


    public void SetVisible(bool visible)
    {
        // Hides the HUD by disabling its camera only; the component stays enabled and keeps
        // handling events.
        hudCamera.enabled = visible;
    }

    public void ShowBattleText(string strKey)
    {
        if (m_BattleText != null)
        {
            Destroy(m_BattleText);
        }
        
        // The clone's LocalLabel gets the key and is then passed to Language to be localized.
        m_BattleText = Instantiate(battleText) as GameObject;
        LocalLabel label = m_BattleText.GetComponent<LocalLabel>();
        label.stringKey = strKey;
        m_Lang.LocalizeLabel(label);
    }
        

    void OnEnable()
    {
        // Paired with the removal in OnDisable so that the handler is registered only while the
        // component is enabled.
        GameEventMgr.RegisterHandler(OnEvent);
    }

    void OnDisable()
    {
        GameEventMgr.RemoveHandler(OnEvent);
    }


    // Use this for initialization
    void Start()
    {
        m_PlayerMgr = GO.Get<PlayerManager>();
        m_BattleMgr = GO.Get<BattleManager>();
        m_Lang = GO.Get<Language>();

        // Any language other than EN uses the CN prefabs.
        m_IsEnglish = m_Lang.local == LocalLanguage.EN;

        // Calls SpawnDamageEffect by name, first after one interval and then once every interval.
        InvokeRepeating("SpawnDamageEffect", damageEffectSpawnInterval, damageEffectSpawnInterval);
    }


    void SpawnDamageEffect()
    {
        // At most one popup is released per tick. For example, three hits in the same frame with a
        // 0.5 s interval appear at three successive 0.5 s ticks.
        if (m_DamageEffects.Count > 0)
        {
            DamageEffect de = m_DamageEffects.Dequeue();
            GameObject go = Instantiate(de.effect) as GameObject;
            go.GetComponent<SpriteText>().Text = de.number;
            Destroy(go, kEffectLiveTime);
        }
    }


    bool OnEvent(GameEvent evt)
    {
        // DAMAGE
        if (evt.type == GameEventType.HUD_DAMAGE) {
            // The event params are read by key and cast, so player, amount and critical must be
            // present with matching types or the casts fail.
            bool playerHit = (bool)evt.param["player"];
            // Convert.ToInt32 rounds a fractional amount to the nearest even integer, e.g. 12.5
            // gives 12 and 13.5 gives 14, and the amount is shown as "-12".
            int amount = Convert.ToInt32(evt.param["amount"]);

            // Only the number is delayed; the critical popup and the health bar below update at
            // once.
            DamageEffect de = new DamageEffect() { effect = playerHit ? playerDamage : aiDamage, number = "-" + amount.ToString() };
            m_DamageEffects.Enqueue(de);

            if ((bool)evt.param["critical"]) {
                // A hit on the player picks a player critical prefab, otherwise an AI one; in both
                // cases the EN or CN variant follows m_IsEnglish.
                GameObject go = ((playerHit ? m_IsEnglish ? playerCriticalEN : playerCriticalCN : m_IsEnglish ? aiCriticalEN : aiCriticalCN));
                Destroy(Instantiate(go), kEffectLiveTime);
            }

            UpdateHealthBar();
        }

        // HEALTH
        if (evt.type == GameEventType.HUD_HEALTH) {
            bool addPlayer = (bool)evt.param["player"];

            // Heal numbers are shown at once instead of going through the damage queue.
            GameObject go = Instantiate(addPlayer ? playerHealth : aiHealth) as GameObject;
            go.GetComponent<SpriteText>().Text = "+" + evt.param["amount"].ToString();
            UpdateHealthBar();
        }

        if (evt.type == GameEventType.HUD_COMBO) {
            GameObject combo = Instantiate(m_IsEnglish ? playerComboEN : playerComboCN) as GameObject;
            ComboUI ui = combo.GetComponent<ComboUI>();
            ui.comboNumber.Text = evt.param["combo"].ToString();
            Destroy(combo, kEffectLiveTime);
        }

        if (evt.type == GameEventType.HUD_CHAIN) {
            // Chains reuse the ComboUI label, filled from the chain param.
            GameObject chain = Instantiate(m_IsEnglish ? playerChainEN : playerChainCN) as GameObject;
            ComboUI ui = chain.GetComponent<ComboUI>();
            ui.comboNumber.Text = evt.param["chain"].ToString();
            Destroy(chain, kEffectLiveTime);
        }

        // FROST
        if (evt.type == GameEventType.EFFECT_FROST_START) {
            bool playerSkill = (bool)evt.param["player"];
            // Battle text is shown for either side, but only the enemy gets a visual marker.
            ShowBattleText(playerSkill ? "LOC_BATTLE_AVATAR_START_FREEZE" : "LOC_BATTLE_ENEMY_START_FREEZE");
            
            if (!playerSkill && m_AiFrostEffect == null) {
                m_AiFrostEffect = Instantiate(aiFrost) as GameObject; 
            }            
        }

        if (evt.type == GameEventType.EFFECT_FROST_END) {
            bool playerSkill = (bool)evt.param["player"];
            ShowBattleText(playerSkill ? "LOC_BATTLE_AVATAR_END_FREEZE" : "LOC_BATTLE_ENEMY_END_FREEZE");
            // After Destroy, Unity's null comparison treats the field as null, so a later start
            // event creates a fresh marker.
            if (!playerSkill) { Destroy(m_AiFrostEffect); }
        }

        // STUN
        if (evt.type == GameEventType.EFFECT_STUN_START) {
            bool playerSkill = (bool)evt.param["player"];
            ShowBattleText(playerSkill ? "LOC_BATTLE_AVATAR_START_DIZZY" : "LOC_BATTLE_ENEMY_START_DIZZY");
            
            if (!playerSkill && m_AiStunEffect == null) {
                m_AiStunEffect = Instantiate(aiStun) as GameObject; 
            }            
        }

        if (evt.type == GameEventType.EFFECT_STUN_END) {
            bool playerSkill = (bool)evt.param["player"];
            ShowBattleText(playerSkill ? "LOC_BATTLE_AVATAR_END_DIZZY" : "LOC_BATTLE_ENEMY_END_DIZZY");
            if (!playerSkill) { Destroy(m_AiStunEffect); }
        }

        // Rage Power
        if (evt.type == GameEventType.RAGE_POWER_FULL) {
            bool player = (bool)evt.param["player"];
            // Only a full rage bar on the player produces battle text.
            if (player) {
                ShowBattleText("LOC_BATTLE_AVATAR_RAGE_FULL");
            }
        }

        // RESIST
        if (evt.type == GameEventType.HUD_RESIST_BY_PLAYER) {
            bool block = (bool)evt.param["player"];
            // The player param picks the player or the AI resist prefab, in EN or CN.
            GameObject go = ((block ? m_IsEnglish ? playerResistEN : playerResistCN : m_IsEnglish ? aiResistEN : aiResistCN));
            Destroy(Instantiate(go), kEffectLiveTime);                
        }

        if (evt.type == GameEventType.HUD_RESIST_BY_PET) {
            bool block = (bool)evt.param["player"];
            GameObject go = block ? playerPetResist : aiPetResist;
            Destroy(Instantiate(go), kEffectLiveTime);                

            // Besides the popup, the pet of the blocking side plays its block animation.
            if (block)
                m_PlayerMgr.localPlayer.pet.PlayBlockForPlayerAnim();
            else
                BattleManager.enemy.pet.PlayBlockForAIAnim();
        }

        // Battle State
        if (evt.type == GameEventType.BATTLE_STATE_CHANGE) {
            // initialize health
            UpdateHealthBar(false);

            // More than seven elements switches to the second layout. For example, 9 elements use
            // elementsPositions2 and hide its slots from index 9 up, while 5 elements use the
            // first set and hide slots 5 onward.
            if (m_BattleMgr.playerElements.totalElement > 7) {
                elementsPositionsRoot.SetActiveRecursively(false);
                elementsPositionsRoot2.SetActiveRecursively(true);


                m_UsedElementsPositions = elementsPositions2;
                for (int i = m_BattleMgr.playerElements.totalElement; i < elementsPositions2.Length; ++i) {
                    EZGUIHelper.ShowControlRecursively(elementsPositions2[i].gameObject, false);
                }

            } else {
                elementsPositionsRoot.SetActiveRecursively(true);
                elementsPositionsRoot2.SetActiveRecursively(false);

                m_UsedElementsPositions = elementsPositions;
                for (int i = m_BattleMgr.playerElements.totalElement; i < elementsPositions.Length; ++i) {
                    EZGUIHelper.ShowControlRecursively(elementsPositions[i].gameObject, false);
                }
            }

			// show the monster element
			if (BattleManager.type == BattleType.PVE) {

				// Only in PVE is the enemy cast to MonsterBehaviour to read its element.
				monsterElement.Hide(false);

				MonsterBehaviour monster = BattleManager.enemy as MonsterBehaviour;
				// The toggle needs a state named exactly like the element's enum value.
				monsterElement.SetToggleState(monster.element.ToString());
			} else {
				monsterElement.Hide(true);
			}
        }

        if (evt.type == GameEventType.BATTLE_OVER) {
            // Both enemy markers are removed when the battle ends, whether or not their end events
            // arrived.
            Destroy(m_AiFrostEffect);
            Destroy(m_AiStunEffect);
        }

        // RECONSTRUCT LOOTING
        if (evt.type == GameEventType.LOOTING_WRAPUP) {
            // The looting panel wrap-up is handed to LootingUI.
            lootingUI.WrapUp();
        }

        // rearrange elements
        if (evt.type == GameEventType.HUD_REARRANGE_ELEMENTS) {

            // Runs as a coroutine so the reset of the next-element icons can wait for the
            // animation.
            StartCoroutine(StartRearrangeElements((bool)evt.param["animate"]));

        }

        return true;
    }

    System.Collections.IEnumerator StartRearrangeElements(bool animate) {
        // rearrange
        for (int i = 0; i < m_BattleMgr.playerElements.currentElements.Count; ++i) {
            // Icon i goes to slot i, so the chosen slot array needs at least as many entries as
            // there are current elements.
            m_BattleMgr.playerElements.currentElements[i].icon.transform.parent = m_UsedElementsPositions[i];
            if (animate) {
                // Tweens each icon to local zero and unit scale within its new parent over 0.6 s,
                // matching the wait below.
                iTween.MoveTo(m_BattleMgr.playerElements.currentElements[i].icon, iTween.Hash("position", Vector3.zero, "time", 0.6f, "islocal", true, "easetype", "easeOutCubic"));
                iTween.ScaleTo(m_BattleMgr.playerElements.currentElements[i].icon, iTween.Hash("scale", Vector3.one, "time", 0.6f, "islocal", true));
            } else {
                Utility.ResetLocalTransform(m_BattleMgr.playerElements.currentElements[i].icon.transform);
            }
        }

        if (animate) {
            // Waits out the 0.6 s tweens before moving the next-element icons.
            yield return new WaitForSeconds(0.6f);
        }

        // reset the next element position
        for (int i = 0; i < m_BattleMgr.playerElements.nextElements.Count; ++i) {
            // Next-element icons always snap into place and are never animated.
            m_BattleMgr.playerElements.nextElements[i].icon.transform.parent = nextElementsPositions[i];
            Utility.ResetLocalTransform(m_BattleMgr.playerElements.nextElements[i].icon.transform);
        }

    }

    /// <summary>
    /// A battle-state change passes false so that the bars jump to their starting values instead of
    /// animating.
    /// </summary>
    void UpdateHealthBar(bool animate = true) {
        // The bar fill is health divided by the health total, and the label shows health floored
        // to a whole number.
        playerHpBar.SetValue(m_PlayerMgr.localPlayer.health / m_PlayerMgr.localPlayer.healthTotal, animate);
        playerHp.Text = Convert.ToString(Mathf.FloorToInt(m_PlayerMgr.localPlayer.health));

        // Reads BattleManager.enemy, which must be set whenever damage, heal or battle-state
        // events arrive.
        aiHpBar.SetValue(BattleManager.enemy.health / BattleManager.enemy.healthTotal, animate);
        aiHp.Text = Convert.ToString(Mathf.FloorToInt(BattleManager.enemy.health));
    }

}
