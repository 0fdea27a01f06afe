using System;
using UnityEngine;

[Serializable]
public class SpellEffect : System.IComparable<SpellEffect>
{
    public enum Unit
    {
        Value,
        Second,
        Turn,
        Percent
    }

    public enum Type
    {
        RealDamage,
        Damage,
        Armor,
        ArmorOpponent,
        Critical,
        Frost,
        Stun,
        Health,
        None,
    }

    /// <summary>
    /// Indexed by Type ordinal to give the sort order: RealDamage ranks 3 and Critical 0, and None,
    /// which does nothing, ranks last with Health.
    /// </summary>
    public readonly static int[] kCompareTable = {
        3, 4, 1, 2, 0, 5, 6, 100, 100
    };

    public Type type = Type.None;
    public Unit unit = Unit.Value;
    public float value1;
    public float value2;
    public float value3;
    public float value4;

    public int CompareTo(SpellEffect other)
    {
        if(kCompareTable[(int)type] < kCompareTable[(int)other.type]) 
            return -1;
        if(kCompareTable[(int)type] > kCompareTable[(int)other.type])
            return 1;
        return 0;
    }
}
