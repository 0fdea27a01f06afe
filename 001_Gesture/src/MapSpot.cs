using UnityEngine;
using System.Collections.Generic;

public class MapSpot : MonoBehaviour
{
    public MapMonster[] monsters;

    public List<MapUnit> BuildSpotInfo()
    {
        return null;
    }

    public void OnTapSpot(IUIObject obj)
    {
    }
}
