/// <summary>
/// An item the player can wear. Its numbers add to the wearer's attributes; slotCount is how many
/// gems it holds.
/// </summary>
[System.Serializable]
public class Item
{
    public enum Currency
    {
        GOLD,
        CRYSTAL
    }

    /// <summary>
    /// A player wears one item of each type; wand and staff share the weapon hand.
    /// </summary>
    public enum Type
    {
        Hat,
        Robe,
        Wand,
        Staff
    }

    public int id;
    public string nameKey = string.Empty;
    public Type type;
    public int level;
    public int rank;
    /// <summary>
    /// Resource of the model drawn on the wearer.
    /// </summary>
    public string model = string.Empty;
    public int slotCount;
    public float health;
    public float damage;
    public float armor;
    public float critical;
    public float resist;
}
