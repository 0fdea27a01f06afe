using System.Collections.Generic;
using WWData;

/// <summary>
/// The map progress in memory, read by LoadAll and written by SaveAll. unlockedSpots holds the
/// spots open to enter next.
/// </summary>
public class MapArchive
{
    static MapBattleArchive ms_Archive = new MapBattleArchive { unlockedSpots = new List<int>() };

    /// <summary>
    /// A missing save starts at the first area with no spot recorded.
    /// </summary>
    public static void LoadAll()
    {
        ms_Archive = SaveGame.LoadObject(SaveGame.mapArchivePath, typeof(MapBattleArchive)) as MapBattleArchive;
        if (ms_Archive == null) {
            ms_Archive = new MapBattleArchive();
        }
        if (ms_Archive.unlockedSpots == null) {
            ms_Archive.unlockedSpots = new List<int>();
        }
    }

    public static void SaveAll()
    {
        SaveGame.SaveObject(ms_Archive, SaveGame.mapArchivePath);
    }

    public static List<int> unlockedSpots
    {
        get { return ms_Archive.unlockedSpots; }
        set { ms_Archive.unlockedSpots = value; }
    }

    public static int lastUnlockedArea
    {
        get { return ms_Archive.lastUnlockMapArea; }
        set { ms_Archive.lastUnlockMapArea = value; }
    }

    public static int lastEnterArea
    {
        get { return ms_Archive.lastEnterMapArea; }
        set { ms_Archive.lastEnterMapArea = value; }
    }

    public static bool allAreaClear
    {
        get { return ms_Archive.allAreaClear; }
        set { ms_Archive.allAreaClear = value; }
    }
}
