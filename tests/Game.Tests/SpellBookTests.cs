/*
 * Boots a saved player with 400 gold, opens the spell book and learns the spell under Spell100,
 * then checks the save and the on-screen level label.
 */
using System.Collections.Generic;
using UnityEngine;
using WWData;
using Xunit;

public class SpellBookTests : GameTest
{
    [Fact]
    public void LearningASpellPaysItsGoldAndSavesItsLevel()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 5, currentPet = 2, gold = 400 }, SaveGame.playerDataPath);
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        Host.Execute("load UI_MagicBook");
        // Gold is read after reaching the spell book, so the 300 check counts only the learning
        // cost.
        int gold = GO.Get<PlayerManager>().localPlayer.gold;
        Host.Execute("tap Spell100");
        Host.Execute("tap Learn");

        PlayerUnitedData saved = SaveGame.LoadPlayerData();
        Assert.Equal(gold - 300, saved.gold);
        Assert.Equal(new List<int> { 100, 1, 200, 0, 300, 0 }, saved.spells);
        Assert.Equal("2", Host.Find("Spell100/Level").GetComponent<SpriteText>().Text);
    }
}
