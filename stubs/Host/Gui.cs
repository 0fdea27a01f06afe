// Host (engine player stand-in): the `gui` command for the game's OnGUI panels: `gui LABEL` presses
// the button LABEL (ROW/LABEL: the one in the row of label ROW), `gui LABEL=VALUE` fills the field
// after the label LABEL, both in the next OnGUI pass; a bare `gui` prints the rows of the last pass.
using UnityEngine;

public static partial class Scenes
{
    static readonly bool s_GuiCommand = AddGuiCommand();

    static bool AddGuiCommand()
    {
        Host.AddCommands((name, words, rest) => {
            if (name != "gui") {
                return false;
            }
            int eq = rest.IndexOf('=');
            string control = eq < 0 ? rest : rest.Substring(0, eq);
            if (rest.Length == 0) {
                foreach (string row in EnginePlayer.GUIRows) {
                    Host.Print("  " + row);
                }
            } else if (!EnginePlayer.GUIInput(control, eq < 0 ? null : rest.Substring(eq + 1))) {
                Host.Print("gui: no control " + control);
            }
            return true;
        });
        return true;
    }
}
