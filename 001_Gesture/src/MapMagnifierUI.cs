using UnityEngine;

public class MapMagnifierUI : MonoBehaviour
{
    public bool founded;
    public VoidDelegate completeDelegate;
}
