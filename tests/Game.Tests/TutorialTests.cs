/*
 * Follows the tutorial flow from a saved level-1 player through Host commands. One test walks from
 * the title to the trainer's VS screen and into the battle, checking the enemy shown and the
 * player's stamina. The other spawns a later tutorial and checks it leaves only itself.
 */
using UnityEngine;
using WWData;
using Xunit;

public class TutorialTests : GameTest
{
    [Fact]
    public void TheTrainerBattleStartsFromItsVSScreen()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1, stamina = PlayerDefault.kMaxStamina }, SaveGame.playerDataPath);
        Host.Boot();
        foreach (string line in new[] { "tap Title/TouchToPlay", "load Prologue", "load MirrorWorld", "action CreateOfficer", "action ShowBattleVSUI" }) {
            Host.Execute(line);
        }
        // The VS screen shows the trainer's hit points, and the battle HUD must show the same 50.
        Assert.Equal("50", Host.Find("BattleVS(Clone)/enemyHp").GetComponent<SpriteText>().Text);
        Host.Execute("action BattleWithOfficer");

        Player trainer = (Player)BattleManager.enemy;
        Assert.Equal("BattleScene", Application.loadedLevelName);
        // Stamina starts at the maximum and must still be at the maximum once the trainer battle
        // has begun, and the trainer carries no items.
        Assert.Equal(new object[] { "Trainer", 0, (int)eBattleScene.HANG_DO, PlayerDefault.kMaxStamina },
                     new object[] { trainer.nickName, trainer.items.Count, BattleManager.battleScene, GO.Get<PlayerManager>().localPlayer.stamina });
        Assert.Equal("50", Host.Find("GameHUD/AiHp").GetComponent<SpriteText>().Text);
    }

    [Fact]
    public void ALaterTutorialTakesTheEarliersPlace()
    {
        SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1 }, SaveGame.playerDataPath);
        Host.Boot();
        foreach (string line in new[] { "tap Title/TouchToPlay", "load Prologue", "spawn Prefabs/Tutorial2", "wait 0.1" }) {
            Host.Execute(line);
        }

        // FindObjectsOfType on the base Tutorial type sees every tutorial, so exactly one being a
        // Tutorial2 shows the earlier one is gone.
        Assert.IsType<Tutorial2>(Assert.Single(Object.FindObjectsOfType(typeof(Tutorial))));
    }
}
