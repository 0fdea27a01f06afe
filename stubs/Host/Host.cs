// Host (engine player stand-in): starts the game's first scene, runs the frames, feeds the input
// each command gives and prints what it changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    static Dictionary<string, string> m_Screen = new Dictionary<string, string>();
    static string m_Scene = string.Empty;

    /// <summary>
    /// Loads the first scene and runs until it has started.
    /// </summary>
    public static void Boot(string firstScene = "Initial")
    {
        EnginePlayer.SceneLoader = Scenes.Build;
        Application.LoadLevel(firstScene);
        Settle(1f);
    }

    /// <summary>
    /// Runs frames for the given time, then on while a server answer is still on its way.
    /// </summary>
    public static void Settle(float seconds = 0.25f)
    {
        EnginePlayer.Run(seconds);
        for (int i = 0; PlayerNetwork.pending > 0 && i < 2000; i++) {
            System.Threading.Thread.Sleep(5);
            EnginePlayer.Step();
        }
        EnginePlayer.Run(0.1f);
    }

    /// <summary>
    /// Runs one command line; false on quit.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) {
            return true;
        }
        string rest = line.Trim().Substring(words[0].Length).Trim();
        try {
            switch (words[0]) {
            case "quit":
                Application.Quit();
                return false;
            case "load":
                Application.LoadLevel(rest);
                break;
            case "wait":
                Settle(float.Parse(rest, CultureInfo.InvariantCulture));
                Report();
                return true;
            case "tap":
                if (!UIManager.instance.Tap(Control(rest))) {
                    Print("tap refused: input is locked");
                }
                break;
            case "send":
                Send(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "draw":
                Draw(words.Skip(1).ToArray());
                break;
            case "drag":
                UIManager.instance.Drag(Control(words[1]), OnScreen(words[2]));
                break;
            case "type":
                EnginePlayer.Keyboard.text = rest;
                break;
            case "state":
                PrintState();
                return true;
            case "spawn":
                UnityEngine.Object.Instantiate(Resources.Load(rest));
                break;
            case "pause":
            case "resume":
                EnginePlayer.ApplicationPause(words[0] == "pause");
                break;
            case "set":
                Environment.SetEnvironmentVariable(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "destroy":
                UnityEngine.Object.Destroy(Find(rest));
                break;
            case "action":
                Scenes.Action(words);
                break;
            case "gui":
                Gui(rest);
                break;
            default:
                Print("unknown command: " + words[0]);
                return true;
            }
        } catch (Exception e) {
            Print("error: " + e.Message);
        }
        Settle();
        Report();
        return true;
    }

    public static void Print(string text)
    {
        EnginePlayer.Log(text);
    }

    /// <summary>
    /// The active object at that path from a root, or the newest one whose path ends with it.
    /// </summary>
    public static GameObject Find(string path)
    {
        GameObject found = null;
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform))) {
            string p = PathOf(t);
            if ((p == path || p.EndsWith("/" + path)) && (found == null || t.gameObject.GetInstanceID() > found.GetInstanceID())) {
                found = t.gameObject;
            }
        }
        if (found == null) {
            throw new ArgumentException("nothing on screen at " + path);
        }
        return found;
    }

    /// <summary>
    /// The object at path, if it is on screen.
    /// </summary>
    static GameObject OnScreen(string path)
    {
        GameObject go = Find(path);
        if (!Shown(go.transform)) {
            throw new ArgumentException("nothing on screen at " + path);
        }
        return go;
    }

    /// <summary>
    /// The control at path, if it is on screen.
    /// </summary>
    static IUIObject Control(string path)
    {
        foreach (Component c in OnScreen(path).GetComponents<Component>()) {
            if (c is IUIObject) {
                return (IUIObject)c;
            }
        }
        throw new ArgumentException(path + " is no control");
    }

    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// SendMessage with the argument read as the receiving method's parameter type.
    /// </summary>
    static void Send(GameObject go, string method, string arg)
    {
        object value = null;
        if (arg != null) {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
                MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null && m.GetParameters().Length == 1) {
                    Type type = m.GetParameters()[0].ParameterType;
                    value = type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }
        go.SendMessage(method, value, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// The game's OnGUI panels: LABEL presses the button LABEL (ROW/LABEL: the one in the row of
    /// label ROW), LABEL=VALUE fills the field after label LABEL, both in the next OnGUI pass;
    /// nothing prints the rows of the last pass.
    /// </summary>
    static void Gui(string rest)
    {
        int eq = rest.IndexOf('=');
        string control = eq < 0 ? rest : rest.Substring(0, eq);
        if (rest.Length == 0) {
            foreach (string row in EnginePlayer.GUIRows) {
                Print("  " + row);
            }
        } else if (!EnginePlayer.GUIInput(control, eq < 0 ? null : rest.Substring(eq + 1))) {
            Print("gui: no control " + control);
        }
    }

    /// <summary>
    /// A touch stroke through the given screen points, one frame each.
    /// </summary>
    static void Draw(string[] points)
    {
        List<Vector2> stroke = new List<Vector2>();
        foreach (string point in points) {
            string[] xy = point.Split(',');
            Vector2 next = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
            // A finger passes the points between, about 20 px a frame.
            Vector2 from = stroke.Count == 0 ? next : stroke[stroke.Count - 1];
            float dx = next.x - from.x, dy = next.y - from.y;
            int steps = Math.Max(1, Mathf.CeilToInt((float)Math.Sqrt(dx * dx + dy * dy) / 20f));
            for (int s = 1; s <= steps; s++) {
                stroke.Add(new Vector2(from.x + dx * s / steps, from.y + dy * s / steps));
            }
        }
        for (int i = 0; i < stroke.Count; i++) {
            Touch touch = new Touch();
            touch.position = stroke[i];
            touch.phase = i == 0 ? TouchPhase.Began : i == stroke.Count - 1 ? TouchPhase.Ended : TouchPhase.Moved;
            EnginePlayer.SetTouches(touch);
            EnginePlayer.Step();
        }
    }

    /// <summary>
    /// What is on screen: each shown label's text and each shown control.
    /// </summary>
    static Dictionary<string, string> Screen()
    {
        Dictionary<string, string> screen = new Dictionary<string, string>();
        foreach (SpriteText label in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText))) {
            if (label.Text.Length > 0 && Shown(label.transform)) {
                screen[PathOf(label.transform)] = "\"" + label.Text + "\"";
            }
        }
        foreach (SysFontLabel label in UnityEngine.Object.FindObjectsOfType(typeof(SysFontLabel))) {
            if (label.renderer.enabled && label.text.Trim().Length > 0 && Shown(label.transform)) {
                screen[PathOf(label.transform)] = "\"" + label.text + "\"";
            }
        }
        foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource))) {
            if (source.isPlaying && source.loop) {
                screen[PathOf(source.transform)] = "(music " + source.clip.name + ", volume " + source.volume * AudioListener.volume + ")";
            }
        }
        foreach (AutoSpriteControlBase control in UnityEngine.Object.FindObjectsOfType(typeof(AutoSpriteControlBase))) {
            if (Shown(control.transform)) {
                UIButton button = control as UIButton;
                SpriteText face = control.GetComponent<SpriteText>();
                screen[PathOf(control.transform)] = (face != null && face.Text.Length > 0 ? "\"" + face.Text + "\" [" : "[") + control.GetType().Name +
                    (button != null && button.controlState == UIButton.CONTROL_STATE.DISABLED ? ", disabled]" : "]");
            }
        }
        return screen;
    }

    /// <summary>
    /// The game hides a control by hiding a sprite or text of its object (a button's face may be its
    /// label), by scaling it to zero, by turning its renderer off, or by a tween moving it off the
    /// screen (the scenes lay the UI out within a screen's size of the origin).
    /// </summary>
    static bool Shown(Transform t)
    {
        foreach (Component c in t.GetComponents<Component>()) {
            if (c is SpriteRoot ? ((SpriteRoot)c).IsHidden() : c is SpriteText && ((SpriteText)c).IsHidden()) {
                return false;
            }
        }
        return t.lossyScale.x != 0 && (t.renderer == null || t.renderer.enabled)
            && Math.Abs(t.position.x) < UnityEngine.Screen.width && Math.Abs(t.position.y) < UnityEngine.Screen.height;
    }

    /// <summary>
    /// Prints the scene change and each line of the screen that came, went or changed.
    /// </summary>
    public static void Report()
    {
        if (Application.loadedLevelName != m_Scene) {
            m_Scene = Application.loadedLevelName;
            Print("= scene " + m_Scene);
        }
        Dictionary<string, string> now = Screen();
        foreach (KeyValuePair<string, string> e in now) {
            string before;
            if (!m_Screen.TryGetValue(e.Key, out before)) {
                Print("+ " + e.Key + " " + e.Value);
            } else if (before != e.Value) {
                Print("~ " + e.Key + " " + e.Value);
            }
        }
        foreach (string key in m_Screen.Keys) {
            if (!now.ContainsKey(key)) {
                Print("- " + key);
            }
        }
        m_Screen = now;
    }

    static void PrintState()
    {
        Print("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
        PlayerManager pm = GO.Get<PlayerManager>();
        Player p = pm != null ? pm.localPlayer : null;
        if (p != null) {
            Print(string.Format("player {0} \"{1}\" {2} level {3} exp {4} gold {5} crystal {6} energy {7} stamina {8} hunt {9} wp {10} rank {11}",
                                p.magicCode, p.nickName, p.gender, p.level, p.exp, p.gold, p.crystal, p.energy,
                                p.stamina, p.huntChance, p.wizardPoint, p.wpRank));
        }
        foreach (KeyValuePair<string, string> e in Screen()) {
            Print("  " + e.Key + " " + e.Value);
        }
    }
}
