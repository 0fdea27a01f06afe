// Stand-in for the game engine's Application: level loading through the host, the device's platform and
// network state, the save folder, OpenURL printed.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        internal static string s_LoadedLevelName = string.Empty;

        /// <summary>Loads at the end of the current frame, as the engine does.</summary>
        public static void LoadLevel(string name) { EnginePlayer.s_PendingLevel = name; }

        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.IPhonePlayer; } }
        public static string unityVersion { get { return "3.5.7f6"; } }
        public static int targetFrameRate { get; set; } = -1;

        public static NetworkReachability internetReachability {
            get {
                return Environment.GetEnvironmentVariable("WW_NETWORK") == "off"
                    ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        /// <summary>The WW_SAVE_DIR folder (default: save under the current directory).</summary>
        public static string persistentDataPath {
            get {
                string dir = Environment.GetEnvironmentVariable("WW_SAVE_DIR");
                return Directory.CreateDirectory(string.IsNullOrEmpty(dir) ? "save" : dir).FullName;
            }
        }

        public static void OpenURL(string url) { EnginePlayer.Log("OpenURL: " + url); }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in EnginePlayer.s_Behaviours.ToArray()) {
                if (mb.m_Live) Messages.Call(mb, "OnApplicationQuit");
            }
            EnginePlayer.HasQuit = true;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
}
