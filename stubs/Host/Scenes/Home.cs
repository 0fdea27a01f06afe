// Host (engine player stand-in): the Home scene with its daily reward screen, the debug panel, the
// camera that turns touches into mouse events and the Mobage community button.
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
        Camera camera = Add<Camera>("Camera");
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<TouchToMouse>();
        UIButton community = Button(null, "Community");
        community.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_RIGHT;
        community.gameObject.AddComponent<MobageButton>().guiCamera = camera;
    }
}
