// Stand-in for the game engine's Input: the touches and mouse state the host sets for each frame.
namespace UnityEngine
{
    public sealed class Input
    {
        internal static Touch[] s_Touches = new Touch[0];
        internal static Vector3 s_MousePosition;
        internal static bool s_Mouse, s_WasMouse;

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static bool GetMouseButton(int button) { return button == 0 && s_Mouse; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Mouse && !s_WasMouse; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_Mouse && s_WasMouse; }

        /// <summary>Touches last one frame; the mouse button's edge is measured against the frame before.</summary>
        internal static void EndFrame()
        {
            s_Touches = new Touch[0];
            s_WasMouse = s_Mouse;
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
