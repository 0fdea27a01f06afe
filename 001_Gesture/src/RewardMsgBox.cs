using System.Collections.Generic;

public class RewardMsgBox : CommonMsgBox
{
    public List<RewardItem> rewards;
}
