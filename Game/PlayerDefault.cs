/// <summary>
/// Fixed rules of the player's resources, rewards and regeneration. Intervals are in seconds.
/// </summary>
public class PlayerDefault
{
    public static readonly int kMaxEnergy = 100;
    public static readonly int kEnergyRegenAmount = 5;
    public static readonly int kEnergyRegenInterval = 300;

    public static readonly int kMaxStamina = 10;
    public static readonly int kStaminaRegenAmount = 1;
    public static readonly int kStaminaRegenInterval = 1200;
    public static readonly int kRefreshPVPPlayerStamina = 1;
    public static readonly int kStaminaConsumePerPVPBattle = 1;

    public static readonly int kMaxHuntChance = 5;
    public static readonly int kHuntChanceClearNewSpot = 1;

    /// <summary>
    /// Areas are numbered from 0; the last one is the experience world.
    /// </summary>
    public static readonly int kLastArea = 5;
    public static readonly int kUnlockQuickClearCrystal = 10;
    public static readonly int kNextElementsCount = 3;
    public static readonly int kUpdateToServerInterval = 3600;

    public static readonly int kDaysOfMonth = 31;
    public static readonly int kDaysOfYear = 365;

    public static readonly float kPVEWinExpGainFactor = 1.0f;
    public static readonly float kPVELoseExpGainFactor = 0.2f;
    public static readonly float kPVEWinGoldGainFactor = 1.0f;
    public static readonly float kPVELoseGoldGainFactor = 0.2f;
    public static readonly float kPVPWinExpGainFactor = 1.5f;
    public static readonly float kPVPLoseExpGainFactor = 0.5f;
    public static readonly float kPVPWinGoldGainFactor = 1.0f;
    public static readonly float kPVPLoseGoldGainFactor = 0.3f;

    /// <summary>
    /// Item ids a new player gets and wears: hat, robe and wand.
    /// </summary>
    public static readonly int[] kDefaultItems = new int[] { 1, 2, 3 };

    /// <summary>
    /// Flat spell id, level pairs of a new player: the fire, ice and thunder spells at their first
    /// level.
    /// </summary>
    public static readonly int[] kInitialSpellList = new int[] { 100, 0, 200, 0, 300, 0 };
}
