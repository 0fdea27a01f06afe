// Host (engine player stand-in): the `action` command, one PlayMaker action run as a tutorial
// graph runs it: `action TYPE [owner=PATH] [field=value ...]`. Then, and on a bare `action`, it
// tells which of the actions started have finished and which still wait.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public static partial class Scenes
{
    static GameObject s_ActionOwner;
    static List<FsmStateAction> s_Actions = new List<FsmStateAction>();

    public static void Action(string[] words)
    {
        if (words.Length > 1) {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            for (int i = 2; i < words.Length; i++) {
                int eq = words[i].IndexOf('=');
                fields[words[i].Substring(0, eq)] = words[i].Substring(eq + 1);
            }
            // The graph's object, else one kept across loads, as the tutorial's own object is.
            string path;
            GameObject owner = fields.TryGetValue("owner", out path) ? Host.Find(path) : s_ActionOwner;
            if (owner == null) {
                owner = s_ActionOwner = new GameObject("PlayMaker");
                UnityEngine.Object.DontDestroyOnLoad(owner);
            }
            fields.Remove("owner");
            FsmStateAction action = (FsmStateAction)Activator.CreateInstance(typeof(Tutorial).Assembly.GetType(words[1], true));
            PlayMakerFSM.RunAction(owner, action, fields);
            s_Actions.Add(action);
        }
        Host.Settle();
        foreach (FsmStateAction action in s_Actions.ToArray()) {
            bool stopped = action.Owner == null;
            Host.Print(action.GetType().Name + (action.Finished ? " finished" : stopped ? " stopped: its object is gone" : " waits"));
            if (action.Finished || stopped) {
                s_Actions.Remove(action);
            }
        }
    }
}
