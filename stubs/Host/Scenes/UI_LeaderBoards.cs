// Host (engine player stand-in): the UI_LeaderBoards scene the arena's rank button loads; the code
// gives it nothing to hold.
public static partial class Scenes
{
    public static void UI_LeaderBoards()
    {
    }
}
