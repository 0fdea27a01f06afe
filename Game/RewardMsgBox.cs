/*
 * A one-button box that fills its reward slots from rewards after the base box is shown.
 */
using System.Collections.Generic;

public class RewardMsgBox : CommonMsgBox
{
    public RewardItemUI[] rewardUIs;
    public List<RewardItem> rewards;

    public override void Show(string msgText, string okText, MessageBoxCallback cb)
    {
        base.Show(msgText, okText, cb);
        Rewards.Present(new List<RewardItemUI>(rewardUIs), rewards);
    }
}
