/*
 * Exercises friend requests and gifts on the UI_Friends screen against a GameServer started in
 * each test and stopped in finally. Register creates a player on the server directly through
 * PlayerNetwork and gives back its magic code, which the tests then save as the local player's.
 * AddFriend types a code on the screen, taps Add and returns the message box's string key, closing
 * the box so the next call starts clean.
 */
using System;
using System.Net.Http;
using UnityEngine;
using WWData;
using Xunit;

/// <summary>
/// The host's friends screen for a saved registered player, against the server stand-in.
/// </summary>
public class FriendsTests : GameTest
{
    internal static string Register(string name)
    {
        MObject player = new MObject();
        player.PutString("name", name);
        player.PutInt("level", 1);
        player.PutInt("current_pet", 1);
        string code = null;
        PlayerNetwork.CreatePlayer(player, (mc, err) => code = mc);
        // Settle runs the host until the CreatePlayer callback has stored the code; the result
        // stays null if no code came back.
        Host.Settle();
        return code;
    }

    /// <summary>
    /// Types the code, taps Add and closes the box; gives the box's message.
    /// </summary>
    static string AddFriend(string code)
    {
        Host.Execute("tap MagicCode");
        Host.Execute("type " + code);
        Host.Execute("tap Add");
        string message = Host.Find("CommonMsgBox(Clone)/Message").GetComponent<LocalLabel>().stringKey;
        Host.Execute("tap CommonMsgBox(Clone)/OK");
        return message;
    }

    [Fact]
    public void AFriendsCodeIsSentAndNoNumberOnesOwnOrAFriendsAgainAreRefused()
    {
        GameServer server = GameServer.Start(ServerTests.PointAtFreePort(), 0);
        try {
            // Ann's code becomes the saved local player, and Bob's is the one she asks to
            // befriend.
            string ann = Register("Ann"), bob = Register("Bob");
            SaveGame.SaveObject(new PlayerUnitedData { magicCode = ann, nickName = "Ann", level = 1, currentPet = 1 }, SaveGame.playerDataPath);
            Host.Boot();
            Host.Execute("tap Title/TouchToPlay");
            Host.Execute("load UI_Friends");

            Assert.Equal("LOC_MSG_FRIEND_REQUEST_SENDED", AddFriend(bob));
            FriendInfo[] asking = null;
            // Bob's pending requests are read straight from the server to check that the request
            // came from Ann alone.
            PlayerNetwork.FriendRequestList(bob, (friends, err) => asking = friends);
            Host.Settle();
            Assert.Equal(ann, Assert.Single(asking).magicCode);

            // A name in place of a code and Ann's own code both give the magic-code error.
            Assert.Equal("LOC_MSG_MAGICCODE_ERROR", AddFriend("Bob"));
            Assert.Equal("LOC_MSG_MAGICCODE_ERROR", AddFriend(ann));
            // Bob accepts Ann on the server and the screen is reloaded, so the repeat request is
            // refused as existing.
            PlayerNetwork.FriendAdd(bob, new string[] { ann }, (ok, err) => { });
            Host.Execute("load UI_Friends");
            Assert.Equal("LOC_MSG_MAGICCODE_EXISTED", AddFriend(bob));
        } finally {
            server.Stop();
        }
    }

    [Fact]
    public void TheGiftsBoxReceivesTheGiftItListsOnce()
    {
        GameServer server = GameServer.Start(ServerTests.PointAtFreePort(), 0);
        try {
            string ann = Register("Ann");
            SaveGame.SaveObject(new PlayerUnitedData { magicCode = ann, nickName = "Ann", level = 1, currentPet = 1 }, SaveGame.playerDataPath);
            using (HttpClient operatorClient = new HttpClient()) {
                // The gift of type 1, count 50 is posted straight to the server named by
                // WW_SERVER, and Wait blocks until the post completes before the host boots.
                operatorClient.PostAsync("http://" + Environment.GetEnvironmentVariable("WW_SERVER") + "/GiftAdd",
                                         new StringContent("{\"mc\":\"" + ann + "\",\"type\":1,\"count\":50,\"client_version\":0}")).Wait();
            }
            Host.Boot();
            Host.Execute("tap Title/TouchToPlay");
            Host.Execute("load UI_Friends");
            // Gold is read before the gifts are opened, so 50 more is expected once the box
            // closes.
            int gold = GO.Get<PlayerManager>().localPlayer.gold;
            Host.Execute("tap Gift");
            Host.Execute("tap PlayerGifts(Clone)/Close");

            Assert.Equal(gold + 50, SaveGame.LoadPlayerData().gold);
            // Opening the gifts again finds none, so the gift was received only once.
            Host.Execute("tap Gift");
            Assert.Equal("LOC_MSG_NO_PRESENT", Host.Find("CommonMsgBox(Clone)/Message").GetComponent<LocalLabel>().stringKey);
        } finally {
            server.Stop();
        }
    }
}
