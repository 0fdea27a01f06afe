/*
 * Each public call builds a JSON parameter object, usually starting from the magic code, and hands
 * it to Send with a converter. The converter turns the answer into the callback's typed result.
 * Send stamps the client version, starts the post and counts it in pending. Deliver polls the task
 * once a frame, then calls the converter with the parsed answer and its err field, or with an
 * empty element and ERR_CONNECT_ERROR. Converters read results only when err is 0, building them
 * through Int, Str and ToPlayerData.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using WWData;

/// <summary>
/// FriendList and FriendRequestList pass a null array unless errCode is 0.
/// </summary>
public delegate void FriendListDelegate(FriendInfo[] friends, int errCode);
/// <summary>
/// In the calls here, success is true exactly when errCode is 0.
/// </summary>
public delegate void FriendOperationDelegate(bool success, int errCode);
/// <summary>
/// GetArenaContestInfo passes null info unless errCode is 0.
/// </summary>
public delegate void ArenaContestInfoDelegate(ArenaContestInfo info, int errCode);

/// <summary>
/// The game server's calls: POST http://WW_SERVER/CALL with a JSON object carrying the client
/// version. The request runs on a worker task; a coroutine on a hidden runner object hands the
/// answer to the callback on the main thread in a later frame, as a web reply would arrive.
/// </summary>
public class PlayerNetwork : MonoBehaviour
{
    /// <summary>
    /// Passed to callbacks, with an empty answer, when the post throws, for example on a
    /// non-success status.
    /// </summary>
    public const int ERR_CONNECT_ERROR = -1;
    public const int ERR_CLIENT_NEED_UPDATE = 1000;

    /// <summary>
    /// One client is shared by every call, with a ten-second timeout per request.
    /// </summary>
    private static readonly HttpClient kClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };
    /// <summary>
    /// IncludeFields makes System.Text.Json handle public fields as well as properties. This
    /// applies both when sending parameters and when reading item_list.
    /// </summary>
    private static readonly JsonSerializerOptions kOptions = new JsonSerializerOptions() { IncludeFields = true };
    /// <summary>
    /// The runner is created on the first Send and kept across scene loads. Its only job is to host
    /// the Deliver coroutines.
    /// </summary>
    private static PlayerNetwork m_Runner;

    /// <summary>
    /// Requests whose answer has not reached its callback yet.
    /// </summary>
    public static int pending;

    public static bool CheckNetworkReachable()
    {
        // This checks only Unity's reachability flag; it never contacts the server.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static void CreatePlayer(MObject jsonParams, CreatePlayerDelegate callback)
    {
        // The new magic code is the answer's mc field; if mc is absent, the code is an empty
        // string.
        Send("CreatePlayer", jsonParams, (r, err) => callback(err == 0 ? Str(r, "mc") : null, err));
    }

    public static void UpdatePlayer(MObject jsonParams, UpdatePlayerDelegate callback)
    {
        // wp_rank is read even on error. On a failed post the element is empty, so it reads as 0.
        Send("UpdatePlayer", jsonParams, (r, err) => callback(err == 0, Int(r, "wp_rank"), err));
    }

    /// <summary>
    /// The stand-in server does not read the flag; it answers the target's data either way.
    /// </summary>
    public static void QueryPlayer(string magicCode, bool flag, string targetMagicCode, QueryPlayerDelegate callback)
    {
        MObject jsonParams = Params(magicCode);
        jsonParams.PutString("target", targetMagicCode);
        // An answer with err 0 must carry a player object; otherwise GetProperty throws inside the
        // Deliver coroutine.
        Send("QueryPlayer", jsonParams, (r, err) => callback(err == 0 ? ToPlayerData(r.GetProperty("player")) : null, err));
    }

    public static void MatchPlayer(int level, string magicCode, MatchPlayerDelegate callback)
    {
        MObject jsonParams = Params(magicCode);
        jsonParams.PutInt("level", level);
        // An answer with err 0 must carry a players array, which ToPlayers walks.
        Send("MatchPlayer", jsonParams, (r, err) => callback(err == 0 ? ToPlayers(r).ToArray() : null, err));
    }

    public static void FriendList(string magicCode, FriendListDelegate callback)
    {
        Send("FriendList", Params(magicCode), (r, err) => callback(err == 0 ? ToFriends(r) : null, err));
    }

    public static void FriendRequestList(string magicCode, FriendListDelegate callback)
    {
        Send("FriendRequestList", Params(magicCode), (r, err) => callback(err == 0 ? ToFriends(r) : null, err));
    }

    /// <summary>
    /// Asks each code to be a friend, or accepts the request of a code that asked first.
    /// </summary>
    public static void FriendAdd(string magicCode, string[] codes, FriendOperationDelegate callback)
    {
        MObject jsonParams = Params(magicCode);
        jsonParams.PutObject("codes", codes);
        Send("FriendAdd", jsonParams, (r, err) => callback(err == 0, err));
    }

    /// <summary>
    /// Ends each friendship, or declines the request of a code that asked.
    /// </summary>
    public static void FriendRemove(string magicCode, string[] codes, FriendOperationDelegate callback)
    {
        MObject jsonParams = Params(magicCode);
        jsonParams.PutObject("codes", codes);
        Send("FriendRemove", jsonParams, (r, err) => callback(err == 0, err));
    }

    public static void GetPlayerGiftList(string magicCode, PlayerGiftListDelegate callback)
    {
        Send("GetPlayerGiftList", Params(magicCode), (r, err) => {
            List<PlayerGift> gifts = new List<PlayerGift>();
            if (err == 0) {
                foreach (JsonElement g in r.GetProperty("gifts").EnumerateArray()) {
                    // Missing fields read as 0 or as empty strings. type keeps whatever integer
                    // the server sends, whether or not the enum names it.
                    gifts.Add(new PlayerGift() { id = Int(g, "id"), type = (PlayerGift.Type)Int(g, "type"),
                                                 count = Int(g, "count"), createDate = Str(g, "create_date") });
                }
            }
            // On error the callback gets null, not the empty list built above.
            callback(err == 0 ? gifts.ToArray() : null, err);
        });
    }

    /// <summary>
    /// Takes the gift off the server's list; success means it is the player's to credit.
    /// </summary>
    public static void ReceivePlayerGift(string magicCode, int giftId, PlayerGiftReceiveDelegate callback)
    {
        MObject jsonParams = Params(magicCode);
        jsonParams.PutInt("id", giftId);
        Send("ReceivePlayerGift", jsonParams, (r, err) => callback(err == 0, err));
    }

    public static void GetArenaContestInfo(string magicCode, int level, ArenaContestInfoDelegate callback)
    {
        MObject jsonParams = Params(magicCode);
        jsonParams.PutInt("level", level);
        Send("GetArenaContestInfo", jsonParams, (r, err) => {
            ArenaContestInfo info = null;
            if (err == 0) {
                info = new ArenaContestInfo();
                // Both places must be present in the answer. ToHolder handles a place that has no
                // holder.
                info.champion = ToHolder(r.GetProperty("champion"));
                info.runnerup = ToHolder(r.GetProperty("runnerup"));
            }
            callback(info, err);
        });
    }

    /// <summary>
    /// Every player-specific parameter object starts with the caller's magic code under mc.
    /// </summary>
    private static MObject Params(string magicCode)
    {
        MObject jsonParams = new MObject();
        jsonParams.PutString("mc", magicCode);
        return jsonParams;
    }

    private static void Send(string call, MObject jsonParams, Action<JsonElement, int> done)
    {
        // This writes into the caller's object, so an MObject sent again already carries the key.
        jsonParams.PutInt("client_version", GameInfo.kClientVersion);
        // WW_SERVER is read on every call, so changing it redirects later requests. An unset or
        // empty value falls back to the built-in default.
        string address = Environment.GetEnvironmentVariable("WW_SERVER");
        // The call name becomes the last path segment of the URL.
        string url = "http://" + (string.IsNullOrEmpty(address) ? "127.0.0.1:8650" : address) + "/" + call;
        // Serialize runs synchronously, so its errors reach the caller. Errors inside Post are
        // captured in the task and reported by Deliver.
        Task<string> request = Post(url, JsonSerializer.Serialize(jsonParams, kOptions));

        // Unity's == also treats a destroyed runner as null, so a new runner is made in that case.
        if (m_Runner == null) {
            GameObject go = new GameObject("PlayerNetwork");
            DontDestroyOnLoad(go);
            m_Runner = go.AddComponent<PlayerNetwork>();
        }
        pending++;
        m_Runner.StartCoroutine(Deliver(call, request, done));
    }

    private static async Task<string> Post(string url, string body)
    {
        HttpResponseMessage response = await kClient.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"));
        // A non-success status throws here. That faults the task, and Deliver reports
        // ERR_CONNECT_ERROR.
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    private static IEnumerator Deliver(string call, Task<string> request, Action<JsonElement, int> done)
    {
        // The do-while waits at least one frame even when the task has already finished, so a
        // callback never runs inside Send.
        do {
            yield return null;
        } while (!request.IsCompleted);
        // pending drops before done runs, so a callback that reads pending no longer counts its
        // own request.
        pending--;
        if (request.IsCompletedSuccessfully) {
            // The server's err field decides the outcome: 0 or absent counts as success.
            JsonElement answer = JsonDocument.Parse(request.Result).RootElement;
            done(answer, Int(answer, "err"));
        } else {
            Logger.Log(call + ": " + request.Exception.GetBaseException().Message, LogLevel.ERROR);
            // default(JsonElement) has kind Undefined, so Int and Str return 0 and an empty string
            // on it.
            done(default(JsonElement), ERR_CONNECT_ERROR);
        }
    }

    /// <summary>
    /// Returns 0 for a missing key or a value that is not an object, and err reads that 0 as
    /// success. A numeric string such as "12" is parsed to 12.
    /// </summary>
    private static int Int(JsonElement e, string key)
    {
        JsonElement v;
        if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty(key, out v)) {
            return 0;
        }
        // The value must be an integer or a numeric string; int.Parse and GetInt32 throw on
        // anything else.
        return v.ValueKind == JsonValueKind.String ? int.Parse(v.GetString()) : v.GetInt32();
    }

    /// <summary>
    /// Returns an empty string, not null, when the object or the key is missing. GetString returns
    /// null for JSON null and throws for other non-string values.
    /// </summary>
    private static string Str(JsonElement e, string key)
    {
        JsonElement v;
        return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out v) ? v.GetString() : string.Empty;
    }

    /// <summary>
    /// Reads back the fields GameUpdate sends, under the keys it sends them.
    /// </summary>
    private static PlayerUnitedData ToPlayerData(JsonElement e)
    {
        // Missing keys give 0, false or empty strings, so partial records still load.
        PlayerUnitedData data = new PlayerUnitedData();
        data.magicCode = Str(e, "mc");
        data.nickName = Str(e, "name");
        data.gender = (PlayerGender)Int(e, "gender");
        data.level = Int(e, "level");
        // show_hat is read as an integer: only 1 means true.
        data.showHat = Int(e, "show_hat") == 1;
        data.wizardPoint = Int(e, "wizard_point");
        data.wpRank = Int(e, "wp_rank");
        data.currentPet = Int(e, "current_pet");
        data.petBoostLevel = Int(e, "pet_evo_level");
        data.victoryBattleCount = Int(e, "victory_battle_count");
        data.totalBattleCount = Int(e, "total_battle_count");
        data.gold = Int(e, "gold");
        data.crystal = Int(e, "crystal");

        // "id:level,id:level" back to the flat id, level list.
        data.spells = new List<int>();
        // For example, "3:2,7:1" splits into 3, 2, 7 and 1, giving spells [3, 2, 7, 1]. An empty
        // or missing string gives an empty list.
        foreach (string n in Str(e, "spell_list").Split(new char[] {',', ':'}, StringSplitOptions.RemoveEmptyEntries)) {
            data.spells.Add(int.Parse(n));
        }
        JsonElement items;
        // items is set only when item_list is present, which is why ToFriends allows it to be
        // null.
        if (e.TryGetProperty("item_list", out items)) {
            data.items = items.Deserialize<List<ItemData>>(kOptions);
        }
        return data;
    }

    private static List<PlayerUnitedData> ToPlayers(JsonElement r)
    {
        List<PlayerUnitedData> players = new List<PlayerUnitedData>();
        // An answer with err 0 must carry a players array; GetProperty throws without it.
        foreach (JsonElement e in r.GetProperty("players").EnumerateArray()) {
            players.Add(ToPlayerData(e));
        }
        return players;
    }

    /// <summary>
    /// The portrait is the items the player wears.
    /// </summary>
    private static FriendInfo[] ToFriends(JsonElement r)
    {
        List<FriendInfo> friends = new List<FriendInfo>();
        // Each friend keeps only the profile fields and the ids of worn items, in item_list order.
        foreach (PlayerUnitedData data in ToPlayers(r)) {
            FriendInfo info = new FriendInfo();
            info.magicCode = data.magicCode;
            info.nickName = data.nickName;
            info.gender = data.gender;
            info.level = data.level;
            info.showHat = data.showHat;
            info.portrait = new List<int>();
            if (data.items != null) {
                foreach (ItemData item in data.items) {
                    if (item.weared) {
                        info.portrait.Add(item.itemId);
                    }
                }
            }
            friends.Add(info);
        }
        return friends.ToArray();
    }

    /// <summary>
    /// An empty place has an empty magic code and no player, and carries its prize as a held one does.
    /// </summary>
    private static ArenaContestInfo.Holder ToHolder(JsonElement h)
    {
        ArenaContestInfo.Holder holder = new ArenaContestInfo.Holder();
        holder.magicCode = Str(h, "mc");
        // reward_type must be the exact name of a RewardItem.Type member; Enum.Parse throws on an
        // empty or unknown name.
        holder.rewardType = (RewardItem.Type)Enum.Parse(typeof(RewardItem.Type), Str(h, "reward_type"));
        holder.rewardAmount = Int(h, "reward_amount");
        // Only a held place is read for continous_win and player; an empty place leaves both at
        // their defaults.
        if (holder.magicCode.Length > 0) {
            holder.continousWin = Int(h, "continous_win");
            holder.playerData = ToPlayerData(h.GetProperty("player"));
        }
        return holder;
    }
}
