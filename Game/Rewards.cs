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

    /// <summary>
    /// Shows the rewards in the slots in order, the type as the icon's state; spare slots are hidden.
    /// </summary>
    public static void Present(List<RewardItemUI> slots, List<RewardItem> rewards)
    {
        for (int i = 0; i < slots.Count; i++) {
            bool used = i < rewards.Count;
            slots[i].icon.Hide(!used);
            slots[i].countLabel.Hide(!used);
            if (used) {
                slots[i].icon.SetToggleState(rewards[i].type.ToString());
                slots[i].countLabel.Text = rewards[i].count.ToString();
            }
        }
    }
}
