// Stand-in for the game engine's immediate-mode GUILayout: nothing is drawn; each OnGUI pass lays its
// controls out as rows of text, and the input the host feeds (EnginePlayer.GUIInput) reaches the
// control it names in the next pass: a button returns true, a text field returns the new text.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public class GUILayout
    {
        internal static readonly List<string> s_Rows = new List<string>();
        internal static string s_Control, s_Text;
        static string s_Row, s_Label;

        public static void Label(string text, params GUILayoutOption[] options)
        {
            s_Label = text;
            Lay(text);
        }

        /// <summary>Named by its text, or by the row's last label and its text: "Add Gem/Add".</summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Lay("<" + text + ">");
            string row = s_Control != null && s_Control.EndsWith("/" + text) ? s_Control.Substring(0, s_Control.Length - text.Length - 1) : null;
            return s_Text == null && (s_Control == text || Is(row, s_Label)) && Take();
        }

        /// <summary>Named by the label before it: "Gold" or "Gold:".</summary>
        public static string TextField(string text, params GUILayoutOption[] options)
        {
            if (s_Text != null && Is(s_Control, s_Label) && Take()) text = s_Text;
            Lay("[" + text + "]");
            return text;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
            s_Row = string.Empty;
            s_Label = null;
        }

        public static void EndHorizontal()
        {
            s_Rows.Add(s_Row);
            s_Row = null;
        }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

        internal static void BeginPass()
        {
            s_Rows.Clear();
            s_Row = s_Label = null;
        }

        static void Lay(string text)
        {
            if (s_Row == null) s_Rows.Add(text);
            else s_Row += (s_Row.Length > 0 ? " " : "") + text;
        }

        static bool Is(string name, string label)
        {
            return name != null && label != null && (label == name || label == name + ":");
        }

        static bool Take()
        {
            s_Control = null;
            return true;
        }
    }
}
