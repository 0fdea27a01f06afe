using System.Collections.Generic;

public class Rewards
{
    /// <summary>
    /// Gives the local player each reward and saves; experience may level the player up.
    /// </summary>
    public static void RewardPlayer(List<RewardItem> rewards)
    {
        PlayerManager pm = GO.Get<PlayerManager>();
        foreach (RewardItem r in rewards) {
            switch (r.type) {
                case RewardItem.Type.Gold: pm.localPlayer.gold += r.count; break;
                case RewardItem.Type.Crystal: pm.localPlayer.crystal += r.count; break;
                case RewardItem.Type.EXP: pm.AddLocalPlayerExp(r.count); break;
            }
        }
        pm.SavePlayerData();
    }
}
