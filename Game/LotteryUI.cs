using UnityEngine;

/// <summary>
/// The lottery shown while a spot is explored; completeDelegate runs when its show ends.
/// </summary>
public class LotteryUI : MonoBehaviour
{
    public MapSpot spot;
    public VoidDelegate completeDelegate;
    public float showTime = 2f;

    void Start()
    {
        Invoke("OnShowEnd", showTime);
    }

    void OnShowEnd()
    {
        completeDelegate();
        Destroy(gameObject);
    }
}
