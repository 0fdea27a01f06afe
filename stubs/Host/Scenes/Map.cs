// Host (engine player stand-in): the world map scene: MapNavigation with one button per area and
// the story board prefab; the wizard points each area asks for come from map.json.
using System.IO;
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Six areas are fixed here for the boards, buttons, names and mark positions; map.json gives
    /// only wizardPointRequire.
    /// </summary>
    public static void Map()
    {
        const int areas = 6;
        Prefab("StoryBoard", go => {
            StoryBoardUI board = go.AddComponent<StoryBoardUI>();
            board.boards = new GameObject[areas];
            for (int i = 0; i < areas; i++) {
                board.boards[i] = Obj("Board" + i, go.transform);
            }
            board.closeButton = Button(go.transform, "Close");
        });

        Add<AdaptableAsset>("Background").lowRes = Prefab("WorldMapLow", go => { });
        MapNavigation nav = Add<MapNavigation>("WorldMap");
        nav.archivedSpotMark = Prefab("ArchivedSpotMark", go => { });
        nav.bottomBar = Obj("BottomBar");
        nav.storyBoardRes = "Prefabs/StoryBoard";
        nav.areaButton = new UIButton[areas];
        nav.areaNames = new LocalImage[areas];
        nav.areaArchiveMakrPos = new Transform[areas];
        for (int i = 0; i < areas; i++) {
            nav.areaButton[i] = Button(nav.transform, "Area" + i);
            nav.areaNames[i] = Add<LocalImage>("Name", nav.areaButton[i].transform);
            nav.areaArchiveMakrPos[i] = Obj("Mark", nav.areaButton[i].transform).transform;
        }
        using (JsonDocument map = JsonDocument.Parse(File.ReadAllText(Path.Combine(SceneData.dataDir, "map.json")))) {
            nav.wizardPointRequire = map.RootElement.GetProperty("wizardPointRequire").Deserialize<int[]>();
        }
    }
}
