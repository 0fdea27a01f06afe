using UnityEngine;

public class MapCapturePet : MonoBehaviour
{
    public MapSpot spot;
    public VoidDelegate completeDelegate;
}
