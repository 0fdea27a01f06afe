// Stand-in for the game engine's on-screen keyboard: the host types into EnginePlayer.Keyboard.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        TouchScreenKeyboard(string text) { this.text = text; active = true; }

        public string text { get; set; }
        public bool active { get; set; }

        /// <summary>
        /// Every argument but text is ignored here; Unity passes them on.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
            bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false)
        {
            return EnginePlayer.Keyboard = new TouchScreenKeyboard(text);
        }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
}
