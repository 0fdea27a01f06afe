/*
 * Runs the client against a real local game server on a free port. Each test points the client at
 * that port through an environment variable, then calls the client and uses Host.Settle to let the
 * asynchronous callbacks run. The tests cover registration and rank sync, a server that demands a
 * newer client version, and a port with no server at all. Servers are always stopped in finally so
 * a failing assertion cannot leave one running.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using WWData;
using Xunit;

public class ServerTests : GameTest
{
    readonly Player m_Me;

    public ServerTests()
    {
        PersonalInfoMgr.Load();
        PlayerManager pm = TestScene.Build();
        pm.CreateLocalPlayer(new PlayerUnitedData { level = 4, currentPet = 1, wizardPoint = 20 });
        m_Me = pm.localPlayer;
    }

    /// <summary>
    /// Binding port 0 lets the system pick a free loopback port; the listener is stopped at once so
    /// the server or the failed-connection test can use that port.
    /// </summary>
    internal static int PointAtFreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        Environment.SetEnvironmentVariable("WW_SERVER", "127.0.0.1:" + port);
        return port;
    }

    [Fact]
    public void RegistrationSavesTheMagicCodeAndSyncStoresTheRank()
    {
        GameServer server = GameServer.Start(PointAtFreePort(), GameInfo.kClientVersion);
        try {
            string code = null;
            GameUpdate.CreatePlayerToServer("Ann", (mc, err) => code = mc);
            // The callback has not run yet, so registration only completes once Host.Settle runs.
            Assert.Null(code);
            Host.Settle();
            Assert.True(code != null);
            PlayerUnitedData saved = SaveGame.LoadPlayerData();
            Assert.Equal(new[] { code, code, "Ann" }, new[] { m_Me.magicCode, saved.magicCode, saved.nickName });

            // A second player with 30 wizard points, more than the local player's 20, puts the
            // local player at rank 2.
            MObject other = new MObject();
            other.PutString("name", "Bob");
            other.PutInt("wizard_point", 30);
            string otherCode = null;
            PlayerNetwork.CreatePlayer(other, (mc, err) => otherCode = mc);
            Host.Settle();
            Assert.True(otherCode != null);
            Assert.NotEqual(code, otherCode);

            int rank = 0;
            GameUpdate.UpdateToServer((ok, wpRank, err) => rank = wpRank);
            Host.Settle();
            Assert.True(rank != 0);
            Assert.Equal(2, m_Me.wpRank);
            // Raising the local player to 40 points passes the other player's 30, so the next sync
            // must save rank 1.
            m_Me.wizardPoint = 40;
            rank = 0;
            GameUpdate.UpdateToServer((ok, wpRank, err) => rank = wpRank);
            Host.Settle();
            Assert.True(rank != 0);
            Assert.Equal(1, SaveGame.LoadPlayerData().wpRank);
        } finally {
            server.Stop();
        }
    }

    [Fact]
    public void AnOldClientShowsTheVersionBoxAtStartAndSyncsNoMore()
    {
        // The server requires one version higher than this client, so the client counts as old.
        GameServer server = GameServer.Start(PointAtFreePort(), GameInfo.kClientVersion + 1);
        try {
            EnginePlayer.Reset();
            SaveGame.SaveObject(new PlayerUnitedData { magicCode = "100001", level = 4, currentPet = 1 }, SaveGame.playerDataPath);
            Host.Boot();
            Assert.Equal("LOC_MSG_VERSION_LOW", Host.Find("CommonMsgBoxWithoutClose(Clone)/Message").GetComponent<LocalLabel>().stringKey);
            // After a pause and resume cycle, the single message box shows no second box was
            // opened and IsNeedUpdate reports false.
            Host.Execute("pause");
            Host.Execute("resume");
            Assert.False(GameUpdate.IsNeedUpdate());
            Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(CommonMsgBoxWithoutClose)));
        } finally {
            // The update prompt flag is static, so it is cleared to keep it out of later tests.
            GameUpdate.updatePrompt = false;
            server.Stop();
        }
    }

    [Fact]
    public void UnreachableServerGivesConnectError()
    {
        // A free port is chosen but no server is started there, so any connection attempt is
        // refused.
        PointAtFreePort();
        string code = null;
        int error = 0;
        GameUpdate.CreatePlayerToServer("Ann", (mc, err) => { code = mc; error = err; });
        Host.Settle();
        Assert.True(error != 0);
        Assert.Equal(PlayerNetwork.ERR_CONNECT_ERROR, error);
        Assert.True(string.IsNullOrEmpty(code) && string.IsNullOrEmpty(m_Me.magicCode));
    }
}
