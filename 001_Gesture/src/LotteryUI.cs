using UnityEngine;

public class LotteryUI : MonoBehaviour
{
    public MapSpot spot;
    public VoidDelegate completeDelegate;
}
