// Stand-in for the game server: players by magic code, wizard point ranks, match, friends, gifts
// and the arena contest, in memory. POST http://127.0.0.1:PORT/CALL with a JSON object; the answer
// is a JSON object whose "err" is 0 on success.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public class GameServer
{
    public const int ERR_CLIENT_NEED_UPDATE = 1000;
    public const int ERR_PLAYER_NOT_FOUND = 1100;
    public const int ERR_MAGICCODE = 1200;
    public const int ERR_NOT_FRIEND = 1204;
    public const int ERR_GIFT_NOT_FOUND = 1300;
    const int kMatchCount = 5;
    const int kFirstMagicCode = 100001;

    HttpListener m_Listener = new HttpListener();
    int m_MinClientVersion;
    Dictionary<string, JsonObject> m_Players = new Dictionary<string, JsonObject>();
    Dictionary<string, HashSet<string>> m_Friends = new Dictionary<string, HashSet<string>>();
    // target -> magic codes that asked to be its friends
    Dictionary<string, HashSet<string>> m_Requests = new Dictionary<string, HashSet<string>>();
    Dictionary<string, JsonArray> m_Gifts = new Dictionary<string, JsonArray>();
    int m_NextGiftId = 1;

    static int Main(string[] args)
    {
        int port = 8650, minVersion = 0;
        for (int i = 0; i + 1 < args.Length; i += 2) {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--min-client-version") minVersion = int.Parse(args[i + 1]);
            else { Console.Error.WriteLine("usage: Server [--port N] [--min-client-version N]"); return 1; }
        }
        Start(port, minVersion);
        Console.WriteLine("Server listening on 127.0.0.1:" + port + ", minimum client version " + minVersion);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    public static GameServer Start(int port, int minClientVersion)
    {
        GameServer server = new GameServer();
        server.m_MinClientVersion = minClientVersion;
        server.m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.m_Listener.Start();
        new Thread(server.Loop) { IsBackground = true }.Start();
        return server;
    }

    public void Stop()
    {
        m_Listener.Close();
    }

    void Loop()
    {
        while (true) {
            HttpListenerContext ctx;
            try {
                ctx = m_Listener.GetContext();
            } catch (Exception) {
                return;
            }
            JsonObject answer;
            try {
                JsonObject req = JsonNode.Parse(new StreamReader(ctx.Request.InputStream).ReadToEnd()).AsObject();
                answer = (int)req["client_version"] < m_MinClientVersion ? Err(ERR_CLIENT_NEED_UPDATE)
                                                                          : Handle(ctx.Request.Url.AbsolutePath.Trim('/'), req);
            } catch (Exception e) {
                Console.Error.WriteLine(e.Message);
                ctx.Response.StatusCode = 400;
                answer = new JsonObject();
            }
            try {
                byte[] body = Encoding.UTF8.GetBytes(answer.ToJsonString());
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            } catch (Exception e) {
                Console.Error.WriteLine(e.Message);
            }
        }
    }

    JsonObject Handle(string call, JsonObject req)
    {
        req.Remove("client_version");
        if (call == "CreatePlayer") {
            string code = (kFirstMagicCode + m_Players.Count).ToString();
            req["mc"] = code;
            m_Players[code] = req;
            return Ok("mc", code);
        }
        if (call == "GetArenaContestInfo") {
            // The two players with the most wizard points hold the contest, whoever asks.
            List<JsonObject> best = m_Players.Values.OrderByDescending(p => Int(p, "wizard_point")).Take(2).ToList();
            JsonObject answer = Ok("champion", Holder(best.ElementAtOrDefault(0), "Crystal", 10));
            answer["runnerup"] = Holder(best.ElementAtOrDefault(1), "Gold", 1000);
            return answer;
        }
        // Every other call names the asking player; "GiftAdd" is the operator's, not the game's.
        string mc = (string)req["mc"] ?? string.Empty;
        if (!m_Players.ContainsKey(mc)) {
            return Err(ERR_PLAYER_NOT_FOUND);
        }
        JsonObject me = m_Players[mc];
        switch (call) {
        case "UpdatePlayer":
            int wins = Int(req, "victory_battle_count") - Int(me, "victory_battle_count");
            int battles = Int(req, "total_battle_count") - Int(me, "total_battle_count");
            // Wins since the last known loss: a loss among the new battles starts it again.
            req["continous_win"] = battles == wins ? Int(me, "continous_win") + wins : 0;
            foreach (KeyValuePair<string, JsonNode> p in req.ToList()) {
                req.Remove(p.Key);
                me[p.Key] = p.Value;
            }
            return Ok("wp_rank", Rank(me));
        case "QueryPlayer":
            string target = (string)req["target"];
            return m_Players.ContainsKey(target) ? Ok("player", Out(m_Players[target])) : Err(ERR_PLAYER_NOT_FOUND);
        case "MatchPlayer":
            int level = (int)req["level"];
            return Ok("players", List(m_Players.Values.Where(p => p != me)
                                      .OrderBy(p => Math.Abs(Int(p, "level") - level)).Take(kMatchCount)));
        case "FriendList":
            return Ok("players", List(Set(m_Friends, mc).Select(c => m_Players[c])));
        case "FriendRequestList":
            return Ok("players", List(Set(m_Requests, mc).Select(c => m_Players[c])));
        case "FriendAdd":
            foreach (JsonNode n in req["codes"].AsArray()) {
                string code = (string)n;
                if (code == mc || !m_Players.ContainsKey(code)) {
                    return Err(ERR_MAGICCODE);
                }
                // Adding someone who asked first accepts the request; otherwise it asks them.
                if (Set(m_Requests, mc).Remove(code)) {
                    Set(m_Friends, mc).Add(code);
                    Set(m_Friends, code).Add(mc);
                } else if (!Set(m_Friends, mc).Contains(code)) {
                    Set(m_Requests, code).Add(mc);
                }
            }
            return Ok(null, null);
        case "FriendRemove":
            // Removing a friend ends it for both; removing a requester declines the request.
            foreach (JsonNode n in req["codes"].AsArray()) {
                string code = (string)n;
                bool removed = Set(m_Friends, mc).Remove(code) | Set(m_Requests, mc).Remove(code);
                Set(m_Friends, code).Remove(mc);
                if (!removed) {
                    return Err(ERR_NOT_FRIEND);
                }
            }
            return Ok(null, null);
        case "GetPlayerGiftList":
            return Ok("gifts", m_Gifts.ContainsKey(mc) ? m_Gifts[mc].DeepClone() : new JsonArray());
        case "ReceivePlayerGift":
            // A received gift leaves the list.
            JsonNode gift = m_Gifts.ContainsKey(mc) ? m_Gifts[mc].FirstOrDefault(g => Int(g.AsObject(), "id") == Int(req, "id")) : null;
            if (gift == null) {
                return Err(ERR_GIFT_NOT_FOUND);
            }
            m_Gifts[mc].Remove(gift);
            return Ok(null, null);
        case "GiftAdd":
            if (!m_Gifts.ContainsKey(mc)) m_Gifts[mc] = new JsonArray();
            m_Gifts[mc].Add(new JsonObject { ["id"] = m_NextGiftId++, ["type"] = Int(req, "type"), ["count"] = Int(req, "count"),
                                             ["create_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            return Ok(null, null);
        }
        return Err(404);
    }

    static int Int(JsonObject o, string key)
    {
        JsonNode n = o[key];
        return n == null ? 0 : n.GetValueKind() == System.Text.Json.JsonValueKind.String ? int.Parse((string)n) : (int)n;
    }

    int Rank(JsonObject p)
    {
        return 1 + m_Players.Values.Count(o => Int(o, "wizard_point") > Int(p, "wizard_point"));
    }

    JsonObject Out(JsonObject p)
    {
        JsonObject o = p.DeepClone().AsObject();
        o["wp_rank"] = Rank(p);
        return o;
    }

    JsonArray List(IEnumerable<JsonObject> players)
    {
        return new JsonArray(players.Select(p => (JsonNode)Out(p)).ToArray());
    }

    JsonObject Holder(JsonObject p, string rewardType, int rewardAmount)
    {
        if (p == null) {
            return new JsonObject { ["mc"] = "", ["reward_type"] = rewardType, ["reward_amount"] = rewardAmount };
        }
        return new JsonObject { ["mc"] = (string)p["mc"], ["continous_win"] = Int(p, "continous_win"),
                                ["reward_type"] = rewardType, ["reward_amount"] = rewardAmount, ["player"] = Out(p) };
    }

    static HashSet<string> Set(Dictionary<string, HashSet<string>> sets, string mc)
    {
        if (!sets.ContainsKey(mc)) sets[mc] = new HashSet<string>();
        return sets[mc];
    }

    static JsonObject Ok(string key, JsonNode value)
    {
        JsonObject o = new JsonObject { ["err"] = 0 };
        if (key != null) o[key] = value;
        return o;
    }

    static JsonObject Err(int code)
    {
        return new JsonObject { ["err"] = code };
    }
}
