// Stand-in for the game engine's PlayerPrefs: kept in PlayerPrefs.json in the save folder, written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        internal class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions kOptions = new JsonSerializerOptions { IncludeFields = true };
        internal static Store s_Prefs;

        /// <summary>
        /// Unity keeps these values in the registry on Windows and in a plist on macOS, not in a
        /// JSON file.
        /// </summary>
        static string path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store prefs {
            get {
                if (s_Prefs == null) s_Prefs = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), kOptions) : new Store();
                return s_Prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { int v; return prefs.ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { float v; return prefs.floats.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { string v; return prefs.strings.TryGetValue(key, out v) ? v : defaultValue; }

        /// <summary>
        /// Each change is written to disk at once. Unity holds changes in memory until Save is
        /// called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); prefs.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); prefs.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); prefs.strings[key] = value; Save(); }

        public static bool HasKey(string key) { return prefs.ints.ContainsKey(key) || prefs.floats.ContainsKey(key) || prefs.strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Remove(key)) Save();
        }

        static bool Remove(string key) { return prefs.ints.Remove(key) | prefs.floats.Remove(key) | prefs.strings.Remove(key); }

        public static void DeleteAll()
        {
            s_Prefs = new Store();
            Save();
        }

        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(prefs, kOptions)); }
    }
}
