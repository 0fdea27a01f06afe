/*
 * LoadLevelSync hides the current scene and scroll list and shows a loading indicator before
 * asking Unity to load the named level.
 */
using UnityEngine;

public class LoadingThread : MonoBehaviour
{
    public static string loadingLevel;
    public static void LoadLevelSync(string levelName)
    {
        Utility.SetSceneVisible(false);
        Utility.SetScrollListActive(false);
        Object.Instantiate(GO.Get<GlobalUI>().loadingIndicator);
        Application.LoadLevel(levelName);
        Dbg.ProfilerStart();
    }
}
