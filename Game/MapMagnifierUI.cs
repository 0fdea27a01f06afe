using UnityEngine;

/// <summary>
/// The magnifier searching a spot for a pet; shows whether one was found, then runs
/// completeDelegate. Its owner destroys it.
/// </summary>
public class MapMagnifierUI : MonoBehaviour
{
    public bool founded;
    public VoidDelegate completeDelegate;
    public GameObject foundMark;
    public float showTime = 2f;

    void Start()
    {
        foundMark.SetActiveRecursively(false);
        Invoke("OnShowEnd", showTime);
    }

    void OnShowEnd()
    {
        foundMark.SetActiveRecursively(founded);
        completeDelegate();
    }
}
