/*
 * Covers the debug GUI and small helpers: the debug panel's Level and Gold rows, text encryption,
 * the SafeInteger and SafeLong wrappers, wizard-point tiers and rewards, and EventTrigger flags.
 * Only the first test boots the host; the rest call the types directly.
 */
using System;
using UnityEngine;
using WWData;
using Xunit;

public class DebugTests : GameTest
{
    [Fact]
    public void DebugPanelLevelAndGoldGoHomeWithTheLevelUpNotice()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 2, currentPet = 1, gold = 40 }, SaveGame.playerDataPath);
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        // Debug rows are driven by name: Level=4 and Gold=500 set values, and the Gold row then
        // reads [500].
        Host.Execute("gui Level=4");
        Host.Execute("gui Gold=500");
        Assert.Contains("Gold: [500]", EnginePlayer.GUIRows);
        Host.Execute("gui Back to home");

        PlayerUnitedData saved = SaveGame.LoadPlayerData();
        // Going home saves level 4 and 500 gold, and the rise from level 2 to 4 brings up
        // LevelUpUI.
        Assert.Equal(new[] { 4, 500 }, new[] { saved.level, saved.gold });
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.NotNull(GO.Get<LevelUpUI>());
    }

    [Fact]
    public void EncryptionRoundTripsATestsOwnText()
    {
        string secret = WWEncrypt.Encrypt("Ann: 42 gold");
        Assert.NotEqual("Ann: 42 gold", secret);
        Assert.Equal("Ann: 42 gold", WWEncrypt.Decrypt(secret));
    }

    [Fact]
    public void SafeNumbersKeepANegativeValue()
    {
        SafeInteger i = new SafeInteger();
        i.Set(-1205);
        SafeLong l = new SafeLong();
        // A value below the int range, so SafeLong is checked beyond what SafeInteger can hold.
        l.Set(-9000000000L);
        Assert.Equal(-1205, i.Get());
        Assert.Equal(-9000000000L, l.Get());
    }

    [Fact]
    public void WizardPointTiersAndRewardPoints()
    {
        // Expected tiers: 99 is tier 0, 100 and 299 tier 1, 4999 tier 7, 5000 tier 8, and
        // 100000000 back to 0.
        Assert.Equal(new[] { 0, 1, 1, 7, 8, 0 }, Array.ConvertAll(new[] { 99, 100, 299, 4999, 5000, 100000000 }, WizardPoint.GetTier));
        Assert.Equal("LOC_SCHOLAR", WizardPoint.GetTitle(250));
        Player me = new GameObject("Me").AddComponent<Player>();
        Player other = new GameObject("Other").AddComponent<Player>();
        me.wizardPoint = 100;
        other.wizardPoint = 500;
        // Argument order and the flag change the result: 40 one way with true, 20 reversed with
        // false.
        Assert.Equal(40, WizardPoint.GetRewardPoint(me, other, true));
        Assert.Equal(20, WizardPoint.GetRewardPoint(other, me, false));
    }

    [Fact]
    public void EventTriggerSetsAndClearsNamedFlags()
    {
        Assert.False(EventTrigger.Get("debug.test"));
        EventTrigger.Set("debug.test");
        Assert.True(EventTrigger.Get("debug.test"));
        EventTrigger.Clear("debug.test");
        Assert.False(EventTrigger.Get("debug.test"));
    }
}
