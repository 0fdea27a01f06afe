using UnityEngine;
using System.Collections.Generic;

public class MapManager : MonoBehaviour
{
    public static int currentArea;
    public static bool fromFrontMap;
    public static List<MapUnit> currentUnits;
    public static List<RewardItem> currentSpotRewards;
    public static List<int> nextUnlockSpots;
    public static bool lastSpotClear;
    public static bool spotBattleLose;

    public void EnterSpot(MapSpot spot)
    {
    }

    public void FadeIn()
    {
    }
}
