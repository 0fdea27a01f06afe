using System.Collections.Generic;

/// <summary>
/// A kind of monster. Its numbers at a level come from MonsterTemplate; critical and resist are its
/// own.
/// </summary>
[System.Serializable]
public class Monster
{
    public int id;
    public string nameKey = string.Empty;
    public MonsterRace race;
    public MonsterRank rank;
    public Spell.Element element = Spell.Element.None;
    public bool catchable;
    public float critical;
    public float resist;
    /// <summary>
    /// Resource of the monster's model.
    /// </summary>
    public string model = string.Empty;
    /// <summary>
    /// Ids of the spells it casts.
    /// </summary>
    public List<int> spells = new List<int>();
}
