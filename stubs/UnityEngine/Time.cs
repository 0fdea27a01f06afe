// Stand-in for the game engine's Time and Screen: a simulated clock the host advances frame by frame.
namespace UnityEngine
{
    public sealed class Time
    {
        internal static double s_Time, s_RealTime;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)s_RealTime; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale { get; set; } = 1f;
    }

    public sealed class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }
}
