/*
 * Maps wizard points to a tier and its title key, and works out the points a player gains from a
 * match against an opponent.
 */
using UnityEngine;

public class WizardPoint
{
    public static readonly int kFirstPassSpotReward = 10;
    public static readonly int kRepassSpotReward = 5;
    public static readonly int kWinLowWPPlayerReward = 20;
    public static readonly int kLosePlayerReward = -5;

    public static readonly int[] kWizardTierByWP = new int[] {
        100, 300, 500, 1000, 1500, 2000, 3000, 5000, 100000000
    };

    public static readonly string[] kWizardTitleKey = new string[] {
        "LOC_FRESHMAN",
        "LOC_SCHOLAR",
        "LOC_JUNIOR_WIZARD",
        "LOC_WIZARD_TUTOR",
        "LOC_SENIOR_WIZARD",
        "LOC_PROFESSOR",
        "LOC_MASTER_OF_MAGIC",
        "LOC_ASHDEVIL",
        "LOC_SOULBRINGER"
    };

    public static string GetTitle(int wizardPoint)
    {
        return kWizardTitleKey[GetTier(wizardPoint)];
    }

    public static int GetTier(int wizardPoint)
    {
        // Returns the index of the first threshold the points fall below: 250 is under 300, giving
        // tier 1 and LOC_SCHOLAR, while 99 gives tier 0.
        for(int i = 0; i < kWizardTierByWP.Length; ++i) {
            if(wizardPoint < kWizardTierByWP[i]) {
                return i;
            }
        }
        // Points of 100000000 or more also land on tier 0.
        return 0;
    }

    public static int GetRewardPoint(Player player, Player opponent, bool win)
    {
        // Against an opponent with no more points than the player, the reward is a flat 20.
        if(player.wizardPoint >= opponent.wizardPoint) {
            return kWinLowWPPlayerReward; 
        }
        // A stronger opponent adds the rounded square root of the gap: 400 more points give 20 +
        // 20 = 40, and 10 more give 20 + 3 = 23.
        return  kWinLowWPPlayerReward + (int)Mathf.Round(Mathf.Sqrt(opponent.wizardPoint - player.wizardPoint));
    }
}
