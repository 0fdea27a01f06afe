/*
 * Tests the player model and its managers below the screens: saving and loading, experience,
 * regeneration, pets, mini-games, payments and attributes. Each test runs after
 * PersonalInfoMgr.Load, and most build a scene with TestScene.Build and a local player from
 * NewLocalPlayer, holding 500 gold, 20 crystals, 50 energy and 3 stamina. The save round trip
 * resets the engine and rebuilds the scene, so what it checks comes only from the saved file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WWData;
using Xunit;

public class ModelTests : GameTest
{
    public ModelTests()
    {
        // Loading here writes the personal-info defaults that
        // PersonalInfoDefaultsAreWrittenOnFirstLoad reads back.
        PersonalInfoMgr.Load();
    }

    static Player NewLocalPlayer(PlayerManager pm)
    {
        pm.CreateLocalPlayer(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1, gold = 500, crystal = 20, energy = 50, stamina = 3 });
        return pm.localPlayer;
    }

    [Fact]
    public void NewPlayerSavedAndLoadedBack()
    {
        PlayerManager pm = TestScene.Build();
        Player me = NewLocalPlayer(pm);
        GemDatabase gems = GO.Get<GemDatabase>();
        // A loose gem, a gem in item 2's second slot and spell 101 are added before saving, so
        // each must survive the reload.
        me.AddGem(gems.GetById(1001));
        me.GetItem(2).slots[1].gem = gems.GetById(2001);
        me.AddSpell(GO.Get<SpellDatabase>().GetById(101), 0, 1f);
        pm.SavePlayerData();

        EnginePlayer.Reset();
        pm = TestScene.Build();
        pm.CreateLocalPlayer(SaveGame.LoadPlayerData());
        me = pm.localPlayer;

        Assert.Equal(new object[] { "Ann", 500, 20, 1 }, new object[] { me.nickName, me.gold, me.crystal, me.pet.id });
        Assert.Equal(new[] { 1, 2, 3 }, me.items.ConvertAll(i => i.rawItem.id));
        Assert.True(me.items.TrueForAll(i => i.weared));
        Assert.Equal(2001, me.GetItem(2).slots[1].gem.id);
        Assert.Null(me.GetItem(2).slots[0].gem);
        Assert.Equal(1001, me.gems[0].rawGem.id);
        // The three starting spells 100, 200 and 300 come first, then the added 101.
        Assert.Equal(new[] { 100, 200, 300, 101 }, me.spells.ConvertAll(s => s.spell.id));
        // Only the first totalCount special-item counts are compared with the initial counts.
        Assert.Equal(new List<int>(SpecialItem.initialCounts), me.specialItemCounts.GetRange(0, SpecialItem.totalCount));
    }

    [Fact]
    public void ExpLevelsUpOnceAndCarriesTheSurplus()
    {
        PlayerManager pm = TestScene.Build();
        Player me = NewLocalPlayer(pm);

        pm.AddLocalPlayerExp(150);

        // 150 experience at level 1 gives level 2 with 50 left over, so the first level took 100;
        // the pet rises with the player.
        Assert.Equal(new object[] { 2, 50, true, 2 }, new object[] { me.level, me.exp, pm.levelUpNotif, me.pet.level });
    }

    [Fact]
    public void ResumeGrantsTheMissedRegenAndTicksOn()
    {
        // Regen times are backdated 790 and 2300 seconds before the player is created, so creation
        // grants the missed amounts: energy 50 to 60, stamina 3 to 4.
        PersonalInfoMgr.lastRegenEnergyTime = Utility.GetFileTime(Utility.GetCurrentTime().AddSeconds(-790));
        PersonalInfoMgr.lastRegenStaminaTime = Utility.GetFileTime(Utility.GetCurrentTime().AddSeconds(-2300));
        Player me = NewLocalPlayer(TestScene.Build());

        Assert.Equal(new[] { 60, 4 }, new[] { me.energy, me.stamina });
        // 111 more one-second frames tick energy to 65 and stamina to 5, and the new energy is
        // saved.
        for (int i = 0; i < 111; i++) {
            EnginePlayer.Step(1f);
        }
        Assert.Equal(new[] { 65, 5 }, new[] { me.energy, me.stamina });
        Assert.Equal(65, SaveGame.LoadPlayerData().energy);
    }

    [Fact]
    public void PetsAreCountedBoostedAndKept()
    {
        PlayerManager pm = TestScene.Build();
        PetMgr.AddPet(1);
        PetMgr.AddPet(1);
        PetMgr.AddPet(2);
        PetMgr.RemovePet(2);
        PetMgr.SetPetBoostLevel(1, 3);
        PetMgr.Save();
        // Boost 5 is set after saving, so Load must bring back the saved 3.
        PetMgr.SetPetBoostLevel(1, 5);

        PetMgr.Load();

        // Pet 1 is held twice yet the total is 1, so the total counts kinds of pet held, not
        // copies.
        Assert.Equal(new object[] { 2, 0, 3, 1 }, new object[] { PetMgr.GetPetCount(1), PetMgr.GetPetCount(2), PetMgr.GetPetBoostLevel(1), PetMgr.GetTotalPetCount() });
        Assert.Equal(0.005f, PetMgr.GetPetBonus(Spell.Element.Fire));
        Assert.Equal(2, PetMgr.GetTotalPetCount(Spell.Element.Fire));
        MonsterBehaviour mon = pm.CreateMonster(1, 5);
        // The monster is left at 20% health, which the assertions expect to be catchable at 30%.
        mon.health = mon.healthTotal * 0.2f;
        Assert.True(PetMgr.CanCatchMonster(mon));
        Assert.Equal(0.3f, PetMgr.CatchPercent(mon), 4);
    }

    [Fact]
    public void MiniGameRespawnsAfterItsIntervalAcrossALoad()
    {
        MiniGame.Load();
        Assert.True(MiniGame.ShouldGameRespawn("7", MiniGame.kPickBookGame));

        MiniGame.Save("7", MiniGame.kPickBookGame);
        MiniGame.Load();

        Assert.False(MiniGame.ShouldGameRespawn("7", MiniGame.kPickBookGame));
        Assert.True(MiniGame.ShouldGameRespawn("7", MiniGame.kVisitGame));
        MiniGameArchive archive = (MiniGameArchive)SaveGame.LoadObject(SaveGame.miniGameArchivePath, typeof(MiniGameArchive));
        // Backdating the only saved entry by the book interval makes it due again after the next
        // Load.
        archive.data[0].lastSpawnTime = Utility.GetFileTime(Utility.GetCurrentTime().AddSeconds(-MiniGame.kSpawnBookInterval));
        SaveGame.SaveObject(archive, SaveGame.miniGameArchivePath);
        MiniGame.Load();
        Assert.True(MiniGame.ShouldGameRespawn("7", MiniGame.kPickBookGame));
        Assert.Contains(MiniGame.RandomAwardItem(), MiniGame.kAwardItems);
    }

    [Fact]
    public void PersonalInfoDefaultsAreWrittenOnFirstLoad()
    {
        PersonalInfo saved = (PersonalInfo)SaveGame.LoadObject(SaveGame.personalInfoPath, typeof(PersonalInfo));

        Assert.Equal(GameInfo.kClientVersion, saved.clientVersion);
        // First load sets the last PvP battle about 100 days back and the energy regen time within
        // the last minute.
        Assert.InRange((Utility.GetCurrentTime() - Utility.ToDateTime(saved.lastPVPBattleTime)).TotalDays, 99.9, 100.1);
        Assert.InRange((Utility.GetCurrentTime() - Utility.ToDateTime(saved.lastRegenEnergyTime)).TotalSeconds, 0, 60);
    }

    [Fact]
    public void PaymentsShortOfMoneyOrEnergyChangeNothing()
    {
        Player me = NewLocalPlayer(TestScene.Build());

        // One over each balance is refused and changes nothing; the exact balance is then
        // accepted, leaving zero.
        Assert.False(me.PayMoney(Item.Currency.GOLD, 501));
        Assert.False(me.PayMoney(Item.Currency.CRYSTAL, 21));
        Assert.False(me.PayEnergy(51));
        Assert.Equal(new[] { 500, 20, 50 }, new[] { me.gold, me.crystal, me.energy });
        Assert.True(me.PayMoney(Item.Currency.CRYSTAL, 20));
        Assert.True(me.PayEnergy(50));
        Assert.Equal(new[] { 500, 0, 0 }, new[] { me.gold, me.crystal, me.energy });
    }

    [Fact]
    public void AttributesAddItemsGemsPetBoostAndBattleBoosts()
    {
        PlayerManager pm = TestScene.Build();
        pm.CreateLocalPlayer(new PlayerUnitedData { level = 1, currentPet = 1, petBoostLevel = 1,
            battleBoostItems = new List<IntValuePair> { new IntValuePair { first = (int)SpecialItem.Type.MagicEnhance, second = 1 } } });
        Player me = pm.localPlayer;
        GemDatabase gems = GO.Get<GemDatabase>();
        me.GetItem(2).slots[0].gem = gems.GetById(4001);
        me.GetItem(3).slots[0].gem = gems.GetById(1001);

        me.InitializeAttributes();

        Assert.Equal(new[] { 150f, 150f, 5f, 5f }, new[] { me.healthTotal, me.health, me.armorTotal, me.fireDamage });
        // Two factors of 1.2 on base damage 20; after the MagicEnhance boost is consumed one
        // factor remains, so that boost gave the other.
        Assert.Equal(20 * 1.2f * 1.2f, me.damage, 4);
        Assert.Equal(0.06f, me.critical, 4);
        me.ConsumeBattleBoostItemOnce();
        me.InitializeAttributes();
        Assert.Equal(20 * 1.2f, me.damage, 4);
        // The single boost is used up and its entry removed.
        Assert.Empty(me.battleBoostItems);
    }

    [Fact]
    public void AWizardOfTwoSpellsGetsTheFewestSlots()
    {
        Player me = NewLocalPlayer(TestScene.Build());
        // Dropping the third spell leaves two, for which five element slots are expected.
        me.spells.RemoveAt(2);

        Assert.Equal(5, PlayerElements.CalcTotalElementsCount(me));
    }

    [Fact]
    public void AnEffectOfNoTypeSortsLast()
    {
        List<SpellEffect> effects = new List<SpellEffect> { new SpellEffect(), new SpellEffect { type = SpellEffect.Type.Critical } };

        effects.Sort();

        Assert.Equal(new[] { SpellEffect.Type.Critical, SpellEffect.Type.None }, effects.ConvertAll(e => e.type));
    }

    [Fact]
    public void AnUnreadableSaveLoadsAsNone()
    {
        // Text that is not a valid save loads as null rather than throwing.
        File.WriteAllText(SaveGame.playerDataPath, "garbage");

        Assert.Null(SaveGame.LoadPlayerData());
    }
}
