using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What both sides of a battle have: health, attributes, spells and perhaps a pet. critical and
/// resist are chances from 0 to 1. InitializeAttributes works them out afresh and heals fully.
/// </summary>
public abstract class Creature : MonoBehaviour
{
    public CreatureType type { get; set; }
    public float health { get; set; }
    public float healthTotal { get; set; }
    public float damage { get; set; }
    public float armor { get; set; }
    public float critical { get; set; }
    public float resist { get; set; }
    public MonsterBehaviour pet { get; set; }
    public List<PlayerSpell> spells = new List<PlayerSpell>();

    public abstract void InitializeAttributes();

    /// <summary>
    /// A resistable spell may be resisted by this creature, or else by its pet.
    /// </summary>
    public TakeSpellResult TakeSpell(Spell spell)
    {
        if (spell.resistable && Utility.ProbabilityTest(resist)) {
            return TakeSpellResult.RESIST_BY_PLAYER;
        }
        if (spell.resistable && pet != null && Utility.ProbabilityTest(pet.resist)) {
            return TakeSpellResult.RESIST_BY_PET;
        }
        return TakeSpellResult.APPLYED;
    }

    /// <summary>
    /// Shows or hides this creature's models; the pet is shown on its own.
    /// </summary>
    public void SetVisible(bool visible)
    {
        Utility.SetGameObjectVisible(gameObject, visible);
    }

    /// <summary>
    /// Keeps the creature and its pet across scene loads.
    /// </summary>
    public void Persist()
    {
        DontDestroyOnLoad(gameObject);
        if (pet != null) {
            DontDestroyOnLoad(pet.gameObject);
        }
    }

    public void Destory()
    {
        if (pet != null) {
            Destroy(pet.gameObject);
        }
        Destroy(gameObject);
    }
}
