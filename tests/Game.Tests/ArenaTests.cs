/*
 * Plays the arena through Host commands against a saved player with magic code 100001, 20 crystals
 * and 5 stamina, which the constructor writes before every test. Enter boots the host, passes the
 * title into MirrorWorld and keeps the local Player so tests can read its stats. Win ends a fight
 * by leaving the enemy one point of health and no resistance, then drawing the stroke of the first
 * queued spell whose id is 300 or less. The server tests start a GameServer on the port
 * PointAtFreePort returns and stop it in finally, so a failed assertion still stops it.
 */
using System.Collections.Generic;
using UnityEngine;
using WWData;
using Xunit;

/// <summary>
/// A saved registered player in the host's Mirror World, no server answering.
/// </summary>
public class ArenaTests : GameTest
{
    Player m_Me;

    public ArenaTests()
    {
        // Only called for its effect here; the server tests call it again and start a GameServer
        // on the port it returns.
        ServerTests.PointAtFreePort();
        SaveGame.SaveObject(new PlayerUnitedData { magicCode = "100001", nickName = "Ann", level = 1, currentPet = 1, crystal = 20, stamina = 5 }, SaveGame.playerDataPath);
    }

    void Enter()
    {
        Host.Boot();
        Host.Execute("tap Title/TouchToPlay");
        Host.Execute("load MirrorWorld");
        m_Me = GO.Get<PlayerManager>().localPlayer;
    }

    static string BuyStamina()
    {
        Host.Execute("tap recoverButton");
        // The price is read from the box before OK is tapped, so the caller gets what this
        // purchase cost.
        string price = Host.Find("NotEnoughMsgBox(Clone)/Count").GetComponent<SpriteText>().Text;
        Host.Execute("tap NotEnoughMsgBox(Clone)/OK");
        return price;
    }

    static void ChallengeAndWin()
    {
        Host.Execute("tap BattleVS(Clone)/challengeButton");
        Host.Execute("wait 1");
        Win();
    }

    static void Win()
    {
        // One hit ends it.
        Creature enemy = BattleManager.enemy;
        enemy.health = 1;
        enemy.resist = 0;
        // The tutorial's trainer has no pet.
        if (enemy.pet != null) {
            enemy.pet.resist = 0;
        }
        // Picked by spell id / 100 - 1 in integer division: ids 100 to 199 take the first stroke,
        // 200 to 299 the second, and 300 the third, so spell 201 gives 201 / 100 - 1 = 1.
        string[] strokes = { "draw 300,220 480,400 660,220", "draw 300,400 480,220 660,400", "draw 300,400 660,400 300,220 660,220" };
        // The queue may hold the wild spell 404, drawn by no stroke here.
        Host.Execute(strokes[GO.Get<BattleManager>().playerElements.currentElements.Find(e => e.spell.spell.id <= 300).spell.spell.id / 100 - 1]);
        Host.Execute("wait 5");
    }

    [Fact]
    public void StaminaCostsTwoCrystalsMoreEachTimeInADayAndTwoAgainTheNextDay()
    {
        // Worked numbers: 20 crystals less 2 and 4 leaves 14, and each purchase adds one stamina,
        // taking 5 to 7.
        Enter();
        Assert.Equal(new[] { "2", "4" }, new[] { BuyStamina(), BuyStamina() });
        Assert.Equal(new[] { 14, 7 }, new[] { m_Me.crystal, m_Me.stamina });

        // Backdating the last purchase by a day resets the price to 2 and the count to 1, giving
        // 14 - 2 = 12 crystals and 8 stamina.
        PersonalInfoMgr.buyStaminaTime = Utility.GetFileTime(Utility.GetCurrentTime().AddDays(-1));
        Assert.Equal("2", BuyStamina());
        Assert.Equal(new[] { 12, 8, 1 }, new[] { m_Me.crystal, m_Me.stamina, PersonalInfoMgr.buyStaminaCount });
    }

    [Fact]
    public void AWonBattleMarksItsOpponentDefeatedInTheCache()
    {
        PersonalInfoMgr.Load();
        // The cache is saved before Enter with its refresh due now; beating Opponent2 should flip
        // only the second of the two results.
        SaveGame.SaveObject(new PVPPlayerCache {
            players = new List<PlayerUnitedData> { new PlayerUnitedData { magicCode = "100002", nickName = "Bob", level = 1, currentPet = 1 },
                                                   new PlayerUnitedData { magicCode = "100003", nickName = "Cid", level = 1, currentPet = 2 } },
            playerBattleResults = new List<bool> { false, false }, nextRefreshTime = Utility.GetCurrentFileTime()
        }, SaveGame.pvpPlayerCachePath);
        Enter();
        Host.Execute("tap Opponent2/Button");
        ChallengeAndWin();

        Assert.Equal(GameScene.kMirrorWorld, Application.loadedLevelName);
        PVPPlayerCache cache = (PVPPlayerCache)SaveGame.LoadObject(SaveGame.pvpPlayerCachePath, typeof(PVPPlayerCache));
        Assert.Equal(new[] { false, true }, cache.playerBattleResults);
        Assert.False(Host.Find("Opponent2/Defeated").GetComponent<UIButton>().IsHidden());
        // The one challenge spent one of the five stamina.
        Assert.Equal(4, m_Me.stamina);
    }

    [Fact]
    public void ALostOpponentIsNotMarkedDefeatedByALaterWinElsewhere()
    {
        SaveGame.SaveObject(new PVPPlayerCache {
            players = new List<PlayerUnitedData> { new PlayerUnitedData { magicCode = "100002", nickName = "Bob", level = 1, currentPet = 1 } },
            playerBattleResults = new List<bool> { false }, nextRefreshTime = Utility.GetCurrentFileTime()
        }, SaveGame.pvpPlayerCachePath);
        Enter();
        Host.Execute("tap Opponent1/Button");
        Host.Execute("tap BattleVS(Clone)/challengeButton");
        Host.Execute("wait 1");
        m_Me.health = 1;
        m_Me.resist = m_Me.pet.resist = 0;
        // A stroke of no spell loses the turn, and Bob's cast ends it.
        Host.Execute("draw 100,100 110,100");
        Host.Execute("wait 5");
        Assert.Equal(GameScene.kMirrorWorld, Application.loadedLevelName);
        // A map battle is then won: five energy and area 0 let Spot1's first monster be entered
        // from Map_Sub.
        m_Me.energy = 5;
        MapManager.currentArea = 0;
        foreach (string line in new[] { "load Map_Sub", "tap Spot1", "tap Enter/Button", "tap Slot0", "tap MonsterInfo(Clone)/Close", "wait 1.5" }) {
            Host.Execute(line);
        }
        Win();
        Host.Execute("load MirrorWorld");

        // The last battle was a win, yet Opponent1 stays undefeated because the battle against Bob
        // was lost.
        Assert.True(BattleManager.lastBattleWin);
        Assert.True(Host.Find("Opponent1/Defeated").GetComponent<UIButton>().IsHidden());
    }

    [Fact]
    public void AnUnregisteredPlayersWonArenaBattleIsNoContestResult()
    {
        GameServer server = GameServer.Start(ServerTests.PointAtFreePort(), 0);
        try {
            // The save has no magic code, so Ann plays unregistered and reaches the officer battle
            // through the prologue's actions.
            SaveGame.SaveObject(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1, stamina = 5 }, SaveGame.playerDataPath);
            Host.Boot();
            foreach (string line in new[] { "tap Title/TouchToPlay", "load Prologue", "load MirrorWorld", "action CreateOfficer", "action ShowBattleVSUI", "action BattleWithOfficer", "wait 1" }) {
                Host.Execute(line);
            }
            Win();
            Host.Settle();

            Assert.Equal(GameScene.kMirrorWorld, Application.loadedLevelName);
            // No reward or message box appears, and the saved crystals stay at 0 because the save
            // named none.
            Assert.Null(GameObject.Find("RewardMsgBox(Clone)") ?? GameObject.Find("CommonMsgBox(Clone)"));
            Assert.Equal(0, SaveGame.LoadPlayerData().crystal);
        } finally {
            server.Stop();
        }
    }

    [Fact]
    public void AChampionsFirstWinAfterRegisteringPaysThePrizeShownBeforeRegistering()
    {
        GameServer server = GameServer.Start(ServerTests.PointAtFreePort(), 0);
        try {
            // Bob is registered on the server so the refresh has an opponent to offer.
            FriendsTests.Register("Bob");
            // No magic code or name is saved, so the RegisterPlayer box appears after Enter and
            // Ann is typed into it.
            SaveGame.SaveObject(new PlayerUnitedData { level = 1, currentPet = 1, wizardPoint = 50, stamina = 5 }, SaveGame.playerDataPath);
            Enter();
            Host.Execute("tap RegisterPlayer(Clone)/Name");
            Host.Execute("type Ann");
            Host.Execute("tap RegisterPlayer(Clone)/OK");
            Host.Execute("tap freeRefreshButton");
            Host.Execute("tap Opponent1/Button");
            ChallengeAndWin();

            Assert.Equal("LOC_MSG_YOU_ARE_CHAMPION", Host.Find("RewardMsgBox(Clone)/Message").GetComponent<LocalLabel>().stringKey);
            // The champion prize of 10 crystals lands in a save that started with none.
            Assert.Equal(10, SaveGame.LoadPlayerData().crystal);
        } finally {
            server.Stop();
        }
    }
}
