/*
 * Covers game start from a boot: a first run with no save, a start with a saved player, sign-in
 * failure at the title, and two behaviours seen after start, music stopping and scroll lists
 * reappearing. Tests drive the game through Host commands and read results from the loaded scene,
 * the local player and the save file.
 */
using UnityEngine;
using WWData;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartCreatesThePlayerAndGivesTheDailyReward()
    {
        Host.Boot();
        Assert.False(GO.Get<TitleUI>().touchToPlayLabel.IsHidden());
        Host.Execute("tap Title/TouchToPlay");
        Assert.Equal("UI_CreatePlayer", Application.loadedLevelName);
        Host.Execute("tap Female");

        Player me = GO.Get<PlayerManager>().localPlayer;
        Assert.Equal("Home", Application.loadedLevelName);
        // A new player starts at level 1 with 100 gold and full energy, and the same gold is
        // written to the save.
        Assert.Equal(new object[] { PlayerGender.Female, 1, 100, PlayerDefault.kMaxEnergy }, new object[] { me.gender, me.level, me.gold, me.energy });
        Assert.Equal(100, SaveGame.LoadPlayerData().gold);
        Assert.Equal("1", Host.Find("DailyReward(Clone)/Day").GetComponent<SpriteText>().Text);
    }

    [Fact]
    public void SecondStartGoesHomeWithTheSavedPlayer()
    {
        PersonalInfoMgr.Load();
        // Setting continuous days before boot, together with the existing save, leads to a start
        // where no daily reward screen is shown.
        PersonalInfoMgr.continuousDays = 1;
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 3, currentPet = 2, gold = 40 }, SaveGame.playerDataPath);

        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");

        Player me = GO.Get<PlayerManager>().localPlayer;
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Equal(new object[] { "Ann", 3, 40, 2 }, new object[] { me.nickName, me.level, me.gold, me.pet.id });
        Assert.Null(GO.Get<DailyRewardUI>());
    }

    [Fact]
    public void TouchToPlayTakesTapsOnceSignInShowsIt()
    {
        // With sign-in set to fail, tapping the title leaves the game in the Initial scene.
        Host.Execute("set WW_SIGNIN error");
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        Assert.Equal("Initial", Application.loadedLevelName);

        Host.Execute("set WW_SIGNIN");
        // Sign-in is cleared and the error box dismissed before the next tap, which then reaches
        // player creation.
        Host.Execute("tap CommonMsgBoxWithoutClose(Clone)/OK");
        Host.Execute("tap Title/TouchToPlay");
        Assert.Equal("UI_CreatePlayer", Application.loadedLevelName);
    }

    /// <summary>
    /// A saved player past the title.
    /// </summary>
    static void StartSaved()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1 }, SaveGame.playerDataPath);
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
    }

    [Fact]
    public void ASceneOfNoMusicStopsTheMusic()
    {
        StartSaved();
        Host.Execute("load Prologue");
        GameEventMgr.Fire(GameEventType.PLAY_BGM);
        // The short wait gives the sound manager time to react before the check.
        Host.Execute("wait 0.1");

        Assert.False(GO.Get<SoundManager>().audio.isPlaying);
    }

    [Fact]
    public void ScrollListsHiddenWhileLoadingShowAgain()
    {
        StartSaved();
        Host.Execute("load UI_Item");
        GameObject list = GO.Get<UIScrollList>().gameObject;

        // Hiding then showing all scroll lists must leave this list active again.
        Utility.SetScrollListActive(false);
        Utility.SetScrollListActive(true);

        Assert.True(list.activeInHierarchy);
    }
}
