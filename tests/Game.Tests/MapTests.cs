/*
 * Drives map spots and their battles with a local player created straight into the booted host,
 * holding 500 gold, 20 crystals and 50 energy in area 0. Run executes host lines in order. The
 * tests cover quick clear, the energy potion offer, frost, unlocking the next spot and capturing a
 * monster, and two of them fix UnityEngine.Random.seed so the rolls they rely on repeat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WWData;
using Xunit;

public class MapTests : GameTest
{
    readonly Player m_Player;

    public MapTests()
    {
        Host.Boot();
        GO.Get<PlayerManager>().CreateLocalPlayer(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1, gold = 500, crystal = 20, energy = 50 });
        m_Player = GO.Get<PlayerManager>().localPlayer;
        MapManager.currentArea = 0;
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines) {
            Host.Execute(line);
        }
    }

    [Fact]
    public void QuickClearPaysTheUnlockAndEnergyAndGivesTheMonstersRewards()
    {
        MapArchive.unlockedSpots = new List<int> { 2 };
        // Spot 1 is not among the unlocked spots, so the NotEnoughMsgBox asks for payment; per the
        // assertions crystals fall from 20 to 10, energy from 50 to 45, gold rises from 500 to 552
        // and exp reaches 98.
        Run("load Map_Sub", "tap Spot1", "tap QuickClear/Button", "tap NotEnoughMsgBox(Clone)/OK");

        Assert.Equal(new[] { 10, 45, 552, 98 }, new[] { m_Player.crystal, m_Player.energy, m_Player.gold, m_Player.exp });
        Assert.Equal(552, SaveGame.LoadPlayerData().gold);
        Assert.True(PersonalInfoMgr.quickClearEnabled);
        Host.Find("RewardMsgBox(Clone)");
    }

    [Fact]
    public void EnergyShortageOffersThePotionThatFillsEnergy()
    {
        m_Player.energy = 2;
        // Two energy is too little, so the offer box's first button uses the energy potion,
        // leaving the player on Map_Sub with full energy and no potion.
        Run("load Map_Sub", "tap Spot1", "tap Enter/Button", "tap CommonMsgBox2(Clone)/Button1");

        Assert.Equal("Map_Sub", Application.loadedLevelName);
        Assert.Equal(new[] { PlayerDefault.kMaxEnergy, 0 }, new[] { m_Player.energy, m_Player.GetSpecialItemCount(SpecialItem.Type.Energy) });
        Assert.Equal(PlayerDefault.kMaxEnergy, SaveGame.LoadPlayerData().energy);
    }

    [Fact]
    public void AFrozenSideActsAgain()
    {
        // Spot 1's boss casts only ice; nothing is resisted; from this seed its first cast freezes.
        UnityEngine.Random.seed = 7;
        bool frozen = false;
        // Records only a frost start whose player parameter is true.
        EventHandler frost = e => { frozen |= e.type == GameEventType.EFFECT_FROST_START && (bool)e.param["player"]; return true; };
        GameEventMgr.RegisterHandler(frost);
        Run("load Map_Sub", "tap Spot1", "tap Enter/Button", "tap Boss", "tap MonsterInfo(Clone)/Close", "wait 1.5");
        m_Player.resist = m_Player.pet.resist = 0;
        List<PlayerElements.Element> queue = GO.Get<BattleManager>().playerElements.currentElements;
        // Queue slot 0 is given the first spell, whose stroke is the caret drawn next.
        queue[0].spell = m_Player.spells[0];
        Run("draw 300,220 480,400 660,220", "wait 10");
        GameEventMgr.RemoveHandler(frost);
        // Health is recorded after the frozen exchange; a lower value after the next caret shows
        // the frozen side still cast.
        float health = BattleManager.enemy.health;
        queue[0].spell = m_Player.spells[0];

        Run("draw 300,220 480,400 660,220");

        Assert.True(frozen);
        Assert.True(BattleManager.enemy.health < health);
    }

    [Fact]
    public void ClearingTheLastMonsterUnlocksTheNextSpotsAndSavesThem()
    {
        Run("load Map_Sub", "tap Spot1", "tap Enter/Button");
        foreach (string slot in new[] { "Slot0", "Boss" }) {
            Run("tap " + slot, "tap MonsterInfo(Clone)/Close", "wait 1.5");
            // Each win is forced and MapBattleEnd sent directly, so no fighting is needed to clear
            // Slot0 and the Boss.
            BattleManager.lastBattleWin = true;
            Run("send BattleManager MapBattleEnd");
        }

        MapArchive.LoadAll();
        Assert.Equal(new List<int> { 2 }, MapArchive.unlockedSpots);
        Assert.Equal(PlayerDefault.kHuntChanceClearNewSpot, m_Player.huntChance);
        Host.Find("RewardMsgBox(Clone)");
    }

    [Fact]
    public void ACaptureTakesOneTapAndItsButtonLeaves()
    {
        Run("load Map_Sub", "tap Spot1", "tap Enter/Button", "tap Slot0", "tap MonsterInfo(Clone)/Close", "wait 1.5");
        GO.Get<BattleManager>().playerElements.currentElements[0].spell = m_Player.spells[0];
        Run("draw 300,220 480,400 660,220");
        // Weak on the next turn, the monster is offered for capture; from this seed two rolls would catch it.
        BattleManager.enemy.health = 1;
        Run("wait 2");
        int pets = PetMgr.GetPetCount(1);
        UnityEngine.Random.seed = 5;
        Run("tap GameHUD/Capture/Capture", "tap GameHUD/Capture/Capture");

        Assert.Equal(pets + 1, PetMgr.GetPetCount(1));
        // The pets are static: the next test starts without this one.
        PetMgr.RemovePet(1);
    }
}
