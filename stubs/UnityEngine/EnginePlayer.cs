// Stand-in for the game engine's player loop: the host steps frames, loads scenes through its own
// builder, registers resources and feeds input here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EnginePlayer
    {
        internal const double kEpsilon = 1e-5;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
        }

        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
        internal static bool s_Loading;
        internal static string s_PendingLevel;

        /// <summary>Builds the named scene; called by a level load once the old scene is gone.</summary>
        public static Action<string> SceneLoader;

        /// <summary>Where Debug.Log and Application.OpenURL print.</summary>
        public static Action<string> Log = Console.WriteLine;

        /// <summary>The keyboard the game last opened, for the host to type into.</summary>
        public static TouchScreenKeyboard Keyboard { get; internal set; }

        /// <summary>Set once the game called Application.Quit.</summary>
        public static bool HasQuit { get; internal set; }

        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.s_DeltaTime = deltaTime * Time.timeScale;
            RunStarts();
            Broadcast("Update");
            foreach (Invocation i in s_Invokes.ToArray()) {
                if (!s_Invokes.Contains(i) || i.owner.m_Destroyed || Time.s_Time + kEpsilon < i.due) continue;
                if (i.rate > 0) i.due += i.rate; else s_Invokes.Remove(i);
                if (!Messages.Call(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            foreach (Coroutine c in s_Coroutines.ToArray()) {
                if (c.ready) c.Advance();
            }
            Broadcast("LateUpdate");
            GUILayout.BeginPass();
            Broadcast("OnGUI");
            for (int n = 0; n < s_Destroys.Count; n++) {
                if (Time.s_Time + kEpsilon < s_Destroys[n].Value) continue;
                Object o = s_Destroys[n].Key;
                s_Destroys.RemoveAt(n--);
                if (Object.Alive(o)) o.DestroyNow();
            }
            if (s_PendingLevel != null) LoadLevel();
            Sweep();
            Time.s_Time += Time.s_DeltaTime;
            Time.s_RealTime += deltaTime;
            Time.s_FrameCount++;
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            double end = Time.s_RealTime + seconds - kEpsilon;
            while (Time.s_RealTime < end) Step();
        }

        static void RunStarts()
        {
            for (bool any = true; any; ) {
                any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
                    if (mb.m_Started || !mb.m_Live || mb.m_GameObject.isAsset) continue;
                    mb.m_Started = any = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        static void Broadcast(string message, object arg = null)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
                if (mb.m_Started && mb.m_Live && !mb.m_GameObject.isAsset) Messages.Call(mb, message, arg);
            }
        }

        static void LoadLevel()
        {
            string level = s_PendingLevel;
            s_PendingLevel = null;
            foreach (GameObject go in s_GameObjects.ToArray()) {
                if (Object.Alive(go) && !go.isAsset && !go.m_DontDestroy && go.transform.parent == null) go.DestroyNow();
            }
            Application.s_LoadedLevelName = level;
            s_Loading = true;
            try {
                if (SceneLoader != null) SceneLoader(level);
            } finally {
                s_Loading = false;
            }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) mb.Activate();
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
                if (mb.m_Live && !mb.m_GameObject.isAsset) Messages.Call(mb, "OnLevelWasLoaded", 0);
            }
        }

        static void Sweep()
        {
            s_GameObjects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(o => o.m_Destroyed);
            s_Invokes.RemoveAll(i => i.owner.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done || c.m_Owner.m_Destroyed);
        }

        /// <summary>Makes obj what Resources.Load(path) gives; a GameObject becomes an asset outside the scene.</summary>
        public static void RegisterResource(string path, Object obj)
        {
            s_Resources[path] = obj;
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            if (go != null) go.m_IsAsset = true;
        }

        /// <summary>The device sends the game to the background (true) or brings it back (false).</summary>
        public static void ApplicationPause(bool pause) { Broadcast("OnApplicationPause", pause); }

        /// <summary>The rows the last OnGUI pass laid out: labels as text, [fields] and &lt;buttons&gt;.</summary>
        public static IList<string> GUIRows { get { return GUILayout.s_Rows.AsReadOnly(); } }

        /// <summary>Runs a frame whose OnGUI pass presses the button named control (text null) or fills the
        /// field after the label control; false when no control took it.</summary>
        public static bool GUIInput(string control, string text)
        {
            GUILayout.s_Control = control;
            GUILayout.s_Text = text;
            Step();
            bool taken = GUILayout.s_Control == null;
            GUILayout.s_Control = GUILayout.s_Text = null;
            return taken;
        }

        public static void SetTouches(params Touch[] touches) { Input.s_Touches = touches; }

        public static void SetMouse(Vector3 position, bool pressed)
        {
            Input.s_MousePosition = position;
            Input.s_Mouse = pressed;
        }

        /// <summary>Destroys every object and clears the clock, resources, input and PlayerPrefs cache.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects.ToArray()) {
                if (Object.Alive(go) && go.transform.parent == null) go.DestroyNow();
            }
            s_Destroys.Clear();
            s_PendingLevel = null;
            Sweep();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_Resources.Clear();
            Resources.s_Placeholders.Clear();
            Time.s_Time = Time.s_RealTime = 0;
            Time.s_DeltaTime = 0;
            Time.s_FrameCount = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Input.s_Touches = new Touch[0];
            Input.s_Mouse = Input.s_WasMouse = false;
            Application.s_LoadedLevelName = string.Empty;
            PlayerPrefs.s_Prefs = null;
            Keyboard = null;
            HasQuit = false;
        }
    }
}
