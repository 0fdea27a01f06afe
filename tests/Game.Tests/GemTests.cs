/*
 * Works the UI_Item screen for a saved level 3 player, merging four gems into their upgrade and
 * socketing a gem into an item, then reads the result from the player or the save.
 */
using System.Collections.Generic;
using UnityEngine;
using WWData;
using Xunit;

public class GemTests : GameTest
{
    [Fact]
    public void FourGemsMergeIntoTheirUpgrade()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 3, currentPet = 2,
            gems = new List<GemData> { new GemData { gemId = 1001, count = 5 } } }, SaveGame.playerDataPath);
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        Host.Execute("load UI_Item");
        // Four of the five 1001 gems go into Merge1 to Merge4, leaving one; the gems are read only
        // after the eight-second wait.
        for (int i = 1; i <= 4; i++) {
            Host.Execute("drag Slot1/UI_Position_Gem/Gem_1001(Clone) Merge" + i);
        }
        Host.Execute("tap Synthesize");
        Host.Execute("wait 8");

        List<PlayerGem> gems = GO.Get<PlayerManager>().localPlayer.gems;
        Assert.Equal(new[] { "1001x1", "1002x1" }, gems.ConvertAll(g => g.rawGem.id + "x" + g.count));
    }

    [Fact]
    public void AGemSocketedIntoTheSecondItemSelectedIsSavedThere()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 3, currentPet = 2,
            gems = new List<GemData> { new GemData { gemId = 1001, count = 1 } } }, SaveGame.playerDataPath);
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        Host.Execute("load UI_Item");
        // Item2 is selected first and Item1 second, and the gem must land in Item1.
        Host.Execute("tap Item2");
        Host.Execute("tap Item1");
        Host.Execute("drag Slot1/UI_Position_Gem/Gem_1001(Clone) Socket1/Tap");

        PlayerUnitedData saved = SaveGame.LoadPlayerData();
        Assert.Equal(new[] { 1001 }, saved.items.Find(i => i.itemId == 1).gems);
        // The saved gem list is null once its only gem is socketed.
        Assert.Null(saved.gems);
    }
}
