/*
 * Serializable data for one spell level: its number, description, gold amount and effects.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SpellLevel
{
    public int level;
    public string desc = string.Empty;
    public int gold;

    public List<SpellEffect> effects = new List<SpellEffect>();

}
