using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// The rounds of a battle, from BATTLE_START to BATTLE_END, beside the scene's "Avatar_Round" FSM:
/// the local player casts the drawn spells that are in its element queue, the AI side casts from
/// its own queue (a monster from its spells), turn about, until one side's health is gone.
/// </summary>
public class BattleRound : MonoBehaviour
{
    public const float kCriticalFactor = 2f;
    /// <summary>
    /// The share of its health total a side loses to fill its rage power; a full rage adds
    /// kRageBonus to its next spell.
    /// </summary>
    public const float kRagePowerFull = 0.5f;
    public const float kRageBonus = 1f;

    public float aiCastDelay = 1f;
    public float lootingTime = 3f;

    class Side
    {
        public Creature unit;
        public PlayerElements elements;
        public bool player;
        public float armor;     // armor won or lost by spells in this battle
        public int frost;       // turns still lost
        public int stun;
        public float rage;
    }

    PlayerManager m_PlayerMgr;
    BattleManager m_BattleMgr;
    GameHUD m_HUD;
    SpellDrawPanel m_Panel;
    FsmFloat m_SpellBonus;

    bool m_Drawn;
    PlayerSpell m_DrawnSpell;
    float m_DrawnQuality;
    bool? m_Captured;

    void OnEnable()
    {
        GameEventMgr.RegisterHandler(OnEvent);
    }

    void OnDisable()
    {
        GameEventMgr.RemoveHandler(OnEvent);
    }

    void Start()
    {
        m_PlayerMgr = GO.Get<PlayerManager>();
        m_BattleMgr = GO.Get<BattleManager>();
        m_HUD = GO.Get<GameHUD>();
        m_Panel = GO.Get<SpellDrawPanel>();
        foreach (PlayMakerFSM fsm in GetComponents<PlayMakerFSM>()) {
            if (fsm.FsmName == "Avatar_Round") {
                m_SpellBonus = fsm.FsmVariables.GetFsmFloat("Avatar_Current_Spell_Bonus");
            }
        }
    }

    bool OnEvent(GameEvent evt)
    {
        if (evt.type == GameEventType.BATTLE_START) {
            StartCoroutine(Fight());
        }
        return true;
    }

    IEnumerator Fight()
    {
        Side me = new Side { unit = m_PlayerMgr.localPlayer, elements = m_BattleMgr.playerElements, player = true };
        Side ai = new Side { unit = BattleManager.enemy, elements = m_BattleMgr.aiElements };

        GameEventMgr.Fire(GameEventType.BATTLE_READY);
        m_HUD.SetVisible(true);
        me.elements.ReloadNextElements();
        if (ai.elements != null) {
            ai.elements.ReloadNextElements();
        }
        // The HUD takes its element slots from the state change, so it comes before the rearrange.
        GameEventMgr.Fire(GameEventType.BATTLE_STATE_CHANGE);
        GameEventMgr.Fire(GameEventType.HUD_REARRANGE_ELEMENTS, "animate", false);
        m_Panel.spellMatchHandler = OnSpellMatch;

        bool captured = false;
        for (Side turn = me; me.unit.health > 0 && ai.unit.health > 0 && !captured; turn = (turn == me ? ai : me)) {
            if (turn.frost > 0 || turn.stun > 0) {
                yield return new WaitForSeconds(aiCastDelay);
                EndLostTurn(turn);
                continue;
            }
            GameEventMgr.Fire(GameEventType.TURN_START, "player", turn.player);
            if (turn == me) {
                // A catchable monster low enough may be captured instead of casting; a failed
                // capture, like a drawing that casts nothing, ends the turn.
                if (BattleManager.type == BattleType.PVE && PetMgr.CanCatchMonster(ai.unit as MonsterBehaviour)) {
                    m_HUD.captureUI.captureCallback = delegate(bool ok) { m_Captured = ok; };
                    m_HUD.captureUI.Show(true);
                }
                m_Drawn = false;
                m_Captured = null;
                m_Panel.enable = true;
                while (!m_Drawn && m_Captured == null) {
                    yield return null;
                }
                m_Panel.enable = false;
                if (m_HUD.captureUI.showing) {
                    m_HUD.captureUI.Show(false);
                }
                captured = m_Captured == true;
                if (m_Drawn && m_DrawnSpell != null) {
                    Cast(me, ai, m_DrawnSpell, m_DrawnQuality);
                }
            } else {
                yield return new WaitForSeconds(aiCastDelay);
                List<PlayerSpell> spells = ai.unit.spells;
                if (ai.elements != null) {
                    spells = ai.elements.currentElements.ConvertAll(e => e.spell);
                }
                Cast(ai, me, spells[Random.Range(0, spells.Count)], 1f);
            }
            yield return null;
        }

        bool won = me.unit.health > 0;
        BattleManager.lastBattleWin = won;
        GameEventMgr.Fire(GameEventType.BATTLE_OVER);
        GameEventMgr.Fire(GameEventType.LOOTING_WRAPUP);
        Utility.FireTweenEvent(m_HUD.lootingUI.gameObject, "MoveIn");
        yield return new WaitForSeconds(lootingTime);
        Utility.FireTweenEvent(m_HUD.lootingUI.gameObject, "MoveOut");
        m_HUD.SetVisible(false);
        GameEventMgr.Fire(GameEventType.BATTLE_END);
        // BATTLE_END reaches its handlers in the next frame, before the way back.
        yield return null;
        if (BattleManager.type == BattleType.PVP) {
            if (BattleManager.returnScene == GameScene.kMirrorWorld && m_PlayerMgr.playerRegistered) {
                ArenaContest.battleResult = won ? ArenaContest.BattleResult.Success : ArenaContest.BattleResult.Failure;
            }
            BattleManager.BattleEnd();
        } else if (won) {
            m_BattleMgr.MapBattleEnd();
        }
    }

    /// <summary>
    /// A drawing on the player's turn casts its spell when that is in the queue, else nothing.
    /// </summary>
    void OnSpellMatch(string result, float rating)
    {
        if (!m_Panel.enable) {
            return;
        }
        PlayerElements.Element e = m_BattleMgr.playerElements.currentElements.Find(i => i.spell.spell.id.ToString() == result);
        m_DrawnSpell = e != null ? e.spell : null;
        m_DrawnQuality = rating;
        m_Drawn = true;
    }

    /// <summary>
    /// A frozen or stunned side has lost its turn; the effect ends with its last lost turn.
    /// </summary>
    void EndLostTurn(Side side)
    {
        if (side.frost > 0) {
            if (--side.frost == 0) {
                GameEventMgr.Fire(GameEventType.EFFECT_FROST_END, "player", side.player);
            }
        } else if (--side.stun == 0) {
            GameEventMgr.Fire(GameEventType.EFFECT_STUN_END, "player", side.player);
        }
    }

    /// <summary>
    /// Consumes the spell's elements for its combo and chain bonus, then the target takes it; the
    /// caster's queue is filled again.
    /// </summary>
    void Cast(Side caster, Side target, PlayerSpell spell, float quality)
    {
        float bonus = 0;
        if (caster.elements != null) {
            PlayerElements.ConsumeResult consume = caster.elements.ConsumeElement(spell.spell);
            bonus = consume.bonus;
            if (caster.player && consume.combo > 1) {
                GameEventMgr.Fire(GameEventType.HUD_COMBO, "combo", consume.combo);
            }
            if (caster.player && consume.chain > 1) {
                GameEventMgr.Fire(GameEventType.HUD_CHAIN, "chain", consume.chain);
            }
        }
        if (caster.player) {
            bonus += m_SpellBonus.Value + PetMgr.GetPetBonus(spell.spell.element);
            m_SpellBonus.Value = 0;
        }
        if (caster.rage >= kRagePowerFull) {
            bonus += kRageBonus;
            caster.rage = 0;
        }

        TakeSpellResult result = target.unit.TakeSpell(spell.spell);
        if (result == TakeSpellResult.RESIST_BY_PLAYER) {
            GameEventMgr.Fire(GameEventType.HUD_RESIST_BY_PLAYER, "player", target.player);
        } else if (result == TakeSpellResult.RESIST_BY_PET) {
            GameEventMgr.Fire(GameEventType.HUD_RESIST_BY_PET, "player", target.player);
        } else {
            Apply(caster, target, spell, quality * (1 + bonus));
        }

        if (caster.elements != null) {
            caster.elements.ReloadNextElements();
            if (caster.player) {
                GameEventMgr.Fire(GameEventType.HUD_REARRANGE_ELEMENTS, "animate", true);
            }
        }
    }

    /// <summary>
    /// Works the effects of the spell's level in their sort order, critical and armor first;
    /// power scales the damage and the healing.
    /// </summary>
    void Apply(Side caster, Side target, PlayerSpell spell, float power)
    {
        List<SpellEffect> effects = new List<SpellEffect>(spell.spell.levels[spell.level].effects);
        effects.Sort();
        Spell.Element element = spell.spell.element;
        float damage = 0;
        float critical = caster.unit.critical;
        foreach (SpellEffect e in effects) {
            switch (e.type) {
            case SpellEffect.Type.Critical:
                critical += e.value1;
                break;
            case SpellEffect.Type.Armor:
                caster.armor += Value(e, caster.unit.armor);
                break;
            case SpellEffect.Type.ArmorOpponent:
                target.armor -= Value(e, target.unit.armor);
                break;
            case SpellEffect.Type.RealDamage:
                damage += Value(e, caster.unit.damage) * power;
                break;
            case SpellEffect.Type.Damage:
                damage += Mathf.Max(1f, (Value(e, caster.unit.damage) + ElementValue(caster.unit, element, false)) * power - Armor(target, element));
                break;
            case SpellEffect.Type.Frost:
                if (Utility.ProbabilityTest(e.value2)) {
                    target.frost = (int)e.value1;
                    GameEventMgr.Fire(GameEventType.EFFECT_FROST_START, "player", target.player);
                }
                break;
            case SpellEffect.Type.Stun:
                if (Utility.ProbabilityTest(e.value2)) {
                    target.stun = (int)e.value1;
                    GameEventMgr.Fire(GameEventType.EFFECT_STUN_START, "player", target.player);
                }
                break;
            case SpellEffect.Type.Health:
                int heal = Mathf.FloorToInt(Mathf.Min(Value(e, caster.unit.healthTotal) * power, caster.unit.healthTotal - caster.unit.health));
                caster.unit.health += heal;
                GameEventMgr.Fire(GameEventType.HUD_HEALTH, "player", caster.player, "amount", heal);
                break;
            }
        }
        if (damage > 0) {
            bool isCritical = Utility.ProbabilityTest(critical);
            if (isCritical) {
                damage *= kCriticalFactor;
            }
            damage = Mathf.FloorToInt(damage);
            target.unit.health = Mathf.Max(0, target.unit.health - damage);
            GameEventMgr.Fire(GameEventType.HUD_DAMAGE, "player", target.player, "amount", (int)damage, "critical", isCritical);

            bool full = target.rage >= kRagePowerFull;
            target.rage += damage / target.unit.healthTotal;
            if (!full && target.rage >= kRagePowerFull) {
                GameEventMgr.Fire(GameEventType.RAGE_POWER_FULL, "player", target.player);
            }
        }
    }

    static float Value(SpellEffect e, float basis)
    {
        return e.unit == SpellEffect.Unit.Percent ? basis * e.value1 : e.value1;
    }

    /// <summary>
    /// The worn items' armor of a wizard, its element armor and what spells changed.
    /// </summary>
    static float Armor(Side side, Spell.Element element)
    {
        Player p = side.unit as Player;
        return (p != null ? p.armorTotal : side.unit.armor) + ElementValue(side.unit, element, true) + side.armor;
    }

    /// <summary>
    /// A wizard's element damage or armor from its gems; monsters have none.
    /// </summary>
    static float ElementValue(Creature c, Spell.Element element, bool armor)
    {
        Player p = c as Player;
        if (p == null) {
            return 0;
        }
        switch (element) {
        case Spell.Element.Fire: return armor ? p.fireArmor : p.fireDamage;
        case Spell.Element.Ice: return armor ? p.iceArmor : p.iceDamage;
        case Spell.Element.Thunder: return armor ? p.thunderArmor : p.thunderDamage;
        }
        return 0;
    }
}
