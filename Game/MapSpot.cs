using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One spot of an area map: its monsters, items and rewards. MapManager sets whether it is open or
/// cleared; a tap opens MapSpotEnterUI with the rows of that state.
/// </summary>
public class MapSpot : MonoBehaviour
{
    public int id;
    // Opened by the first clear; none left means the area is cleared.
    public int[] nextSpots;
    public int energy;
    public int exploreEnergy;
    public MapMonster[] monsters;
    public MapItem[] items;
    public List<RewardItem> rewards;
    public List<RewardItem> exploreRewards;
    public List<RewardItem> huntRewards;
    public UIButton button;

    public bool cleared { get; set; }

    void Start()
    {
        button.SetValueChangedDelegate(OnTapSpot);
    }

    /// <summary>
    /// The units of one visit: each monster and item of the spot comes with its probability.
    /// </summary>
    public List<MapUnit> BuildSpotInfo()
    {
        List<MapUnit> units = new List<MapUnit>();
        foreach (MapMonster m in monsters) {
            if (Utility.ProbabilityTest(m.probability)) {
                units.Add(m.Clone());
            }
        }
        foreach (MapItem i in items) {
            if (Utility.ProbabilityTest(i.probability)) {
                units.Add(new MapItem { type = i.type, amount = i.amount, probability = i.probability });
            }
        }
        return units;
    }

    public void OnTapSpot(IUIObject obj)
    {
        MapManager mapMgr = GO.Get<MapManager>();
        GameObject go = Instantiate(cleared ? mapMgr.clearedSpotEnterObject : mapMgr.newSpotEnterObject) as GameObject;
        MapSpotEnterUI ui = go.GetComponent<MapSpotEnterUI>();
        ui.spot = this;
        ui.fromSpot = this;
        ui.mapMgr = mapMgr;
        if (cleared) {
            ui.conquerRowUI.energy = energy;
            ui.conquerRowUI.rewards = rewards;
            ui.quickCleaRowUI.energy = energy;
            ui.exporeRowUI.energy = exploreEnergy;
            ui.exporeRowUI.rewards = exploreRewards;
            ui.huntRowUI.chance = GO.Get<PlayerManager>().localPlayer.huntChance;
            ui.huntRowUI.rewards = huntRewards;
        } else {
            ui.newAreaRowUI.energy = energy;
            ui.newAreaRowUI.rewards = rewards;
        }
    }
}
