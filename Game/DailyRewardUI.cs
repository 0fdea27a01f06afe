using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives and shows the reward of the day'th day in a row; OK closes it.
/// </summary>
public class DailyRewardUI : MonoBehaviour
{
    public const int kMinDay = 1;
    public const int kMaxDay = 7;

    public RewardItem[] dayRewards;
    public SpriteText dayLabel;
    public RewardItemUI rewardUI;
    public UIButton okButton;

    public int day { get; set; }

    void Start()
    {
        List<RewardItem> rewards = new List<RewardItem>();
        rewards.Add(dayRewards[day - kMinDay]);
        Rewards.RewardPlayer(rewards);
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

        dayLabel.Text = day.ToString();
        Rewards.Present(new List<RewardItemUI>() { rewardUI }, rewards);
        okButton.SetValueChangedDelegate(delegate(IUIObject o) { Destroy(gameObject); });
    }
}
