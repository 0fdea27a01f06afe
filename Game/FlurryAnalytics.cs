using UnityEngine;

#if UNITY_IPHONE
public class FlurryAnalytics
{
    public FlurryAnalytics()
    {
    }

    public static void SessionStart()
    {
    }

    public static void SessionEnd()
    {
    }
}
#endif
