// Host (engine player stand-in): the Home scene with its daily reward screen.
using UnityEngine;

public static partial class Scenes
{
    public static void Home()
    {
        GameObject daily = Prefab("DailyReward", b => {
            DailyRewardUI ui = b.AddComponent<DailyRewardUI>();
            SceneData.Fill(ui, "daily_rewards.json");
            ui.dayLabel = Label(b.transform, "Day");
            ui.rewardUI = RewardSlot(b.transform, "Reward");
            ui.okButton = Button(b.transform, "OK");
        });
        Add<Home>("Home").dailyRewardObj = daily;
        Add<GameDebug>("GameDebug");
    }
}
