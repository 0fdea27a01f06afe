/// <summary>
/// Consumables counted per player, indexed by Type. Health and Energy are potions; the Enhance
/// types are the battle boosts.
/// </summary>
public class SpecialItem
{
    public enum Type
    {
        Health,
        Energy,
        MagicEnhance,
        ArmorEnhance,
        HealthEnhance,
        ExpEnhance
    }

    public static readonly int totalCount = System.Enum.GetValues(typeof(Type)).Length;

    /// <summary>
    /// A new player's counts: one health and one energy potion.
    /// </summary>
    public static readonly int[] initialCounts = new int[] { 1, 1, 0, 0, 0, 0 };
}
