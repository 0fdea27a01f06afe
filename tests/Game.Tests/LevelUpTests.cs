/*
 * Checks the level-up screen's Twitter share, replacing the static EnginePlayer.Log with a list
 * for the test and restoring the saved handler in Dispose. 150 experience lifts the level 1 player
 * to level 2, the share is tapped, and the save, the log and the reward box are checked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WWData;
using Xunit;

public class LevelUpTests : GameTest
{
    readonly Action<string> m_Log = EnginePlayer.Log;

    public override void Dispose()
    {
        EnginePlayer.Log = m_Log;
        base.Dispose();
    }

    [Fact]
    public void TwitterShareLogsInPostsAndRewards()
    {
        PersonalInfoMgr.Load();
        PersonalInfoMgr.continuousDays = 1;
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1, gold = 40, energy = 3 }, SaveGame.playerDataPath);
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        List<string> log = new List<string>();
        EnginePlayer.Log = log.Add;

        GO.Get<PlayerManager>().AddLocalPlayerExp(150);
        GO.Get<GlobalUI>().CheckLevelUp();
        Host.Settle();
        Host.Execute("tap LevelUp(Clone)/Twitter");

        PlayerUnitedData saved = SaveGame.LoadPlayerData();
        Assert.Contains("[Twitter] tweet: " + GO.Get<SocialNetwork>().defaultMsgEn, log);
        // Gold goes from 40 to 140, the 100 shown on the reward box, and energy is filled to the
        // maximum.
        Assert.Equal(new[] { 2, 140, PlayerDefault.kMaxEnergy }, new[] { saved.level, saved.gold, saved.energy });
        Assert.False(GO.Get<PlayerManager>().levelUpNotif);
        Assert.Null(GO.Get<LevelUpUI>());
        Assert.Equal("100", Host.Find("RewardMsgBox(Clone)/Reward1/Count").GetComponent<SpriteText>().Text);
    }
}
