using UnityEngine;
using System;

/// <summary>
/// The home screen. Each new day brings a daily reward; days in a row raise it up to
/// DailyRewardUI.kMaxDay, a missed day starts again at kMinDay.
/// </summary>
public class Home : MonoBehaviour
{
    public GameObject dailyRewardObj;

    public static bool Exists()
    {
        return GO.Get<Home>() != null;
    }

    public static void Enter(string page = "")
    {
        LoadingThread.LoadLevelSync(GameScene.kHome);
    }

    void Start()
    {
        GameEventMgr.Fire(GameEventType.PLAY_BGM);
        GO.Get<GlobalUI>().CheckLevelUp();
        CheckDailyRewards();
    }

    public void CheckDailyRewards()
    {
        DateTime last = Utility.ToDateTime(PersonalInfoMgr.lastDailyRewardTime).Date;
        DateTime today = Utility.GetCurrentTime().Date;
        // continuousDays is 0 until the first reward, which comes on the first day.
        if (PersonalInfoMgr.continuousDays < DailyRewardUI.kMinDay || last < today) {
            PersonalInfoMgr.continuousDays = (last == today.AddDays(-1)) ? PersonalInfoMgr.continuousDays + 1 : DailyRewardUI.kMinDay;
            PersonalInfoMgr.lastDailyRewardTime = Utility.GetCurrentFileTime();
            GameObject go = Instantiate(dailyRewardObj) as GameObject;
            go.GetComponent<DailyRewardUI>().day = PersonalInfoMgr.continuousDays;
        }
    }
}
