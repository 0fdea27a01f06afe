/*
 * Drives the in-app purchase screen end to end against a local player with 500 gold and 20
 * crystal. The constructor builds the scene, attaches the purchase handler with two template
 * objects, and opens the purchase screen. Each test taps exchange buttons and counts the cloned
 * success and failure objects. The static paid flag decides the outcome and is reset on dispose.
 */
using System;
using UnityEngine;
using WWData;
using Xunit;

public class PurchaseTests : GameTest
{
    readonly Player m_Player;
    readonly GameObject m_Screen;

    public PurchaseTests()
    {
        PersonalInfoMgr.Load();
        PlayerManager pm = TestScene.Build();
        pm.CreateLocalPlayer(new PlayerUnitedData { nickName = "Ann", level = 1, currentPet = 1, gold = 500, crystal = 20 });
        m_Player = pm.localPlayer;
        // The event manager and purchase handler are attached before the purchase screen loads, so
        // the screen finds them when it starts.
        pm.gameObject.AddComponent<GameEventMgr>();
        Purchase purchase = pm.gameObject.AddComponent<Purchase>();
        purchase.purchaseSuccess = new GameObject("Success");
        purchase.purchaseFailed = new GameObject("Failed");
        Scenes.UI_DollarPurchase();
        m_Screen = GameObject.Find("DollarPurchase");
        EnginePlayer.Step();
    }

    public override void Dispose()
    {
        // The paid flag is static and would otherwise carry into later tests.
        Mobage.BankDebit.testPaid = false;
        base.Dispose();
    }

    int Count(string name)
    {
        // The templates themselves are named "Success" and "Failed", so counting names ending in
        // "(Clone)" sees only copies made during the test.
        return Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), o => o.name == name).Length;
    }

    [Fact]
    public void UnpaidDeliversNothing()
    {
        Host.Execute("tap Exchange2");
        EnginePlayer.Step();

        // Without payment the player keeps 500 gold and 20 crystal, one failure clone appears, and
        // input must not stay locked.
        Assert.Equal(new[] { 500, 20 }, new[] { m_Player.gold, m_Player.crystal });
        Assert.Equal(new[] { 1, 0 }, new[] { Count("Failed(Clone)"), Count("Success(Clone)") });
        Assert.False(UIManager.instance.inputLocked);
    }

    [Fact]
    public void PaidDeliversTheProductsCount()
    {
        Mobage.BankDebit.testPaid = true;
        Host.Execute("tap Exchange2");
        Host.Execute("tap Exchange3");
        EnginePlayer.Step();

        // Starting from 500 gold and 20 crystal, the two taps together must add 3000 gold and 200
        // crystal, and the saved file must match the live player.
        Assert.Equal(new[] { 3500, 220, 220 }, new[] { m_Player.gold, m_Player.crystal, SaveGame.LoadPlayerData().crystal });
        Assert.Equal(new[] { "220", "3,500" }, new[] { m_Screen.GetComponent<MobagePurchaseUI>().currentCrystal.Text, m_Screen.GetComponent<MobagePurchaseUI>().currentGold.Text });
        // One success clone per paid tap, so two taps give 2.
        Assert.Equal(new[] { 0, 2 }, new[] { Count("Failed(Clone)"), Count("Success(Clone)") });
    }
}
