using UnityEngine;

public class CountdownLabel : MonoBehaviour
{
    public bool showHours = true;

    public void Begin(int seconds, CountdownDelegate finished, System.Action<int> tick = null)
    {
    }
}
