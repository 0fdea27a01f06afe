using System;
using UnityEngine;
using WWData;
using Xunit;

/// <summary>
/// A PVP battle in the host's BattleScene between two new level-1 wizards (damage 20, armor 5,
/// health 130), from the local player's first turn, the spell drawn as touches.
/// </summary>
public class BattleTests : GameTest
{
    Player m_Me;
    Player m_Enemy;

    public BattleTests()
    {
        PersonalInfoMgr.Load();
        GameObject kept = new GameObject("Kept");
        UnityEngine.Object.DontDestroyOnLoad(kept);
        // Events left over from an earlier test go out before the scene has handlers.
        kept.AddComponent<GameEventMgr>();
        EnginePlayer.Step();
        kept.AddComponent<Language>();
        kept.AddComponent<GlobalUI>().loadingIndicator = Scenes.Prefab("Loading", go => { });
        PlayerManager pm = Scenes.GameObjects(kept.transform);
        pm.CreateLocalPlayer(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1 });
        m_Me = pm.localPlayer;
        m_Enemy = pm.CreatePlayer(new PlayerUnitedData { nickName = "Bob", level = 1, currentPet = 2 });
        m_Enemy.type = CreatureType.AIPLAYER;
        m_Enemy.Persist();
        // Nothing left to chance: no critical hits, no resisting.
        m_Me.critical = m_Enemy.resist = m_Enemy.pet.resist = 0;

        EnginePlayer.SceneLoader = name => {
            if (name == GameScene.kBattleScene) {
                Scenes.BattleScene();
            }
        };
        BattleManager.enemy = m_Enemy;
        BattleManager.BattleStart(BattleType.PVP, GameScene.kMirrorWorld);
        EnginePlayer.Run(1f);
    }

    static void DrawSpell100()
    {
        foreach (int[] xy in new int[][] { new[] { 300, 220 }, new[] { 480, 400 }, new[] { 660, 220 } }) {
            EnginePlayer.SetTouches(new Touch { position = new Vector2(xy[0], xy[1]), phase = xy[0] == 300 ? TouchPhase.Began : TouchPhase.Moved });
            EnginePlayer.Step();
        }
        EnginePlayer.SetTouches(new Touch { position = new Vector2(660, 220), phase = TouchPhase.Ended });
        EnginePlayer.Step();
        EnginePlayer.SetTouches();
        EnginePlayer.Run(0.1f);
    }

    [Fact]
    public void ASpellInAChainOfTwoAndAComboOfThreeDealsItsBonus()
    {
        PlayerElements elements = GO.Get<BattleManager>().playerElements;
        PlayerSpell fire = m_Me.spells[0], thunder = m_Me.spells[2];
        elements.currentElements.Clear();
        foreach (PlayerSpell s in new[] { fire, fire, thunder, fire }) {
            elements.currentElements.Add(new PlayerElements.Element { spell = s, icon = new GameObject("Icon") });
        }

        DrawSpell100();

        // Chain of two 0.2 and combo of three 0.2 on 20 damage, less the armor, in whole points.
        Assert.Equal(130 - Mathf.FloorToInt(20 * (1.4f + PetMgr.GetPetBonus(Spell.Element.Fire)) - 5), m_Enemy.health);
        Assert.Equal("2", GameObject.Find("PlayerChain(Clone)/Number").GetComponent<SpriteText>().Text);
    }

    [Fact]
    public void AResistedSpellDoesNoDamage()
    {
        m_Enemy.resist = 1;
        GO.Get<BattleManager>().playerElements.currentElements[0].spell = m_Me.spells[0];

        DrawSpell100();

        Assert.Equal(m_Enemy.healthTotal, m_Enemy.health);
        Assert.NotNull(GameObject.Find("AiResist(Clone)"));
    }

    [Fact]
    public void AWonBattleGivesItsLootAndCountsTheWin()
    {
        m_Enemy.health = 1;
        GO.Get<BattleManager>().playerElements.currentElements[0].spell = m_Me.spells[0];

        DrawSpell100();
        EnginePlayer.Run(1f);
        string[] labels = Array.ConvertAll(GO.Get<LootingUI>().rewardLabels, l => l.IsHidden() ? null : l.Text);
        EnginePlayer.Run(3f);

        // Level-1 opponent: 20 exp at 1.5, 10 gold at 1.0 twice, 20 wizard points.
        Assert.Equal(new[] { "+30", "+20", "+20", null }, labels);
        Assert.Equal(new[] { 30, 20, 20, 1, 1 }, new[] { m_Me.exp, m_Me.gold, m_Me.wizardPoint, m_Me.victoryBattleCount, m_Me.totalBattleCount });
        Assert.Equal(GameScene.kMirrorWorld, Application.loadedLevelName);
    }

    [Fact]
    public void AWizardAboveTheEnemysLevelStillEarnsLessExpForALoss()
    {
        m_Me.level = 5;

        // 20 exp of a level-1 opponent over the square root of the gap of 4, then 1.5 or 0.5.
        Assert.Equal(new[] { 15, 5 }, new[] { BattleRewards.GetPVPExpReward(m_Enemy, true), BattleRewards.GetPVPExpReward(m_Enemy, false) });
    }

    [Fact]
    public void TheFightPlaysItsMusic()
    {
        AudioSource music = GameObject.Find("BattleScene_HangDo(Clone)/Bgm").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
    }
}
