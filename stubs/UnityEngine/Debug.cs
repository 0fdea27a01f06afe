// Stand-in for the game engine's Debug: prints through EnginePlayer.Log.
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        public static void Log(object message) { EnginePlayer.Log(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Unlike Unity, the context is ignored and warnings and errors print as plain messages.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogWarning(object message, Object context) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogError(object message, Object context) { Log(message); }
        public static void LogException(Exception exception) { Log(exception); }
    }
}
