// Host (engine player stand-in): the area map scene: MapManager with the spots of
// MapManager.currentArea from map.json, the spot's enter boxes and the explore and hunt shows.
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Both enter boxes share the lottery, capture and magnifier prefabs, and they take the
    /// not-enough box from GO's GlobalUI, so Initial must be built first. Each spot of the current
    /// area gets a button named by its id and a MapSpot filled from its element; an area index past
    /// the end gives no spots.
    /// </summary>
    public static void Map_Sub()
    {
        GameObject lottery = Prefab("Lottery", go => go.AddComponent<LotteryUI>());
        GameObject capture = Prefab("CapturePet", go => go.AddComponent<MapCapturePet>().nameLabel = LocalLabel(go.transform, "Name"));
        GameObject magnifier = Prefab("Magnifier", go => {
            MapMagnifierUI glass = Add<MapMagnifierUI>("Glass", go.transform);
            glass.foundMark = Label(glass.transform, "Found", "!").gameObject;
        });

        Add<AdaptableAsset2>("Background").lowRes = "Maps/AreaLow";
        MapManager mapMgr = Add<MapManager>("Map");
        mapMgr.newSpotEnterObject = Prefab("SpotEnterNew", go => {
            MapSpotEnterUI ui = SpotEnterBox(go, lottery, capture, magnifier);
            ui.newAreaRowUI = SpotRow(go.transform, "Enter");
            ui.suitLevelLabel = Label(go.transform, "SuitLevel");
            ui.difficutLabels = new SpriteText[4];
            for (int i = 0; i < 4; i++) {
                ui.difficutLabels[i] = Label(go.transform, "Difficulty" + i, new string('*', i + 1));
            }
        });
        mapMgr.clearedSpotEnterObject = Prefab("SpotEnterCleared", go => {
            MapSpotEnterUI ui = SpotEnterBox(go, lottery, capture, magnifier);
            ui.conquerRowUI = SpotRow(go.transform, "Conquer");
            ui.quickCleaRowUI = SpotRow(go.transform, "QuickClear");
            ui.exporeRowUI = SpotRow(go.transform, "Explore");
            ui.huntRowUI = SpotRow(go.transform, "Hunt", true);
        });

        using (JsonDocument map = JsonDocument.Parse(File.ReadAllText(Path.Combine(SceneData.dataDir, "map.json")))) {
            JsonElement areas = map.RootElement.GetProperty("areas");
            JsonElement[] spots = MapManager.currentArea < areas.GetArrayLength() ? areas[MapManager.currentArea].EnumerateArray().ToArray() : new JsonElement[0];
            mapMgr.spots = new MapSpot[spots.Length];
            for (int i = 0; i < spots.Length; i++) {
                UIButton button = Button(mapMgr.transform, "Spot" + spots[i].GetProperty("id").GetInt32());
                mapMgr.spots[i] = button.gameObject.AddComponent<MapSpot>();
                mapMgr.spots[i].button = button;
                SceneData.Fill(mapMgr.spots[i], spots[i], "map.json");
            }
        }
    }

    static MapSpotEnterUI SpotEnterBox(GameObject go, GameObject lottery, GameObject capture, GameObject magnifier)
    {
        MapSpotEnterUI ui = go.AddComponent<MapSpotEnterUI>();
        ui.closeButton = Button(go.transform, "Close");
        ui.exploreObject = lottery;
        ui.huntObject = capture;
        ui.magnifierObject = magnifier;
        ui.payToEnableWipeoutObject = GO.Get<GlobalUI>().notEnoughMsgBox;
        return ui;
    }

    static MapSpotEnterRowUI SpotRow(Transform parent, string name, bool hunt = false)
    {
        MapSpotEnterRowUI row = Add<MapSpotEnterRowUI>(name, parent);
        row.button = Button(row.transform, "Button");
        if (hunt) {
            row.chancesLabel = Label(row.transform, "Chances");
        } else {
            row.energyLabel = Label(row.transform, "Energy");
        }
        row.rewardUIs = new RewardItemUI[] { RewardSlot(row.transform, "Reward1"), RewardSlot(row.transform, "Reward2") };
        return row;
    }
}
