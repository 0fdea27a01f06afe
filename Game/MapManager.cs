using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The area map: opens its spots by MapArchive and starts a spot's battle. The statics carry the
/// entered spot to the battle scene and its outcome back.
/// </summary>
public class MapManager : MonoBehaviour
{
    public static int currentArea;
    public static bool fromFrontMap;
    public static List<MapUnit> currentUnits;
    public static List<RewardItem> currentSpotRewards;
    public static List<int> nextUnlockSpots;
    public static bool lastSpotClear;
    public static bool spotBattleLose;

    public MapSpot[] spots;
    public GameObject newSpotEnterObject;
    public GameObject clearedSpotEnterObject;

    void Start()
    {
        // The area's last spot was cleared: the world map shows the next area.
        if (lastSpotClear) {
            lastSpotClear = false;
            LoadingThread.LoadLevelSync(GameScene.kMap);
            return;
        }

        List<int> unlocked = MapArchive.unlockedSpots;
        bool areaClear = currentArea < MapArchive.lastUnlockedArea || MapArchive.allAreaClear;
        foreach (MapSpot spot in spots) {
            // With no spot recorded, as after an area clear or in a new save, the first spot of the
            // last unlocked area is open. Spots before an open one are cleared.
            bool open = unlocked.Count == 0 ? !areaClear && currentArea == MapArchive.lastUnlockedArea && spot == spots[0] : unlocked.Contains(spot.id);
            spot.cleared = !open && (areaClear || unlocked.Exists(u => u > spot.id));
            if (!open && !spot.cleared) {
                spot.button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
        }

        GameEventMgr.Fire(GameEventType.PLAY_BGM);
    }

    public void EnterSpot(MapSpot spot)
    {
        currentUnits = spot.BuildSpotInfo();
        currentSpotRewards = spot.rewards;
        // A spot cleared before opens nothing again.
        nextUnlockSpots = spot.cleared ? null : new List<int>(spot.nextSpots);
        BattleManager.BattleStart(BattleType.PVE, GameScene.kMapArea);
    }

    public void FadeIn()
    {
        Utility.FireTweenEvent(gameObject, "Fade_In");
    }
}
