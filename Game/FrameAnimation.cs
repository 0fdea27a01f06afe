/*
 * Stop disables this component, so Unity stops calling its updates.
 */
using UnityEngine;

public class FrameAnimation : MonoBehaviour
{
    public void Stop()
    {
        enabled = false;
    }
}
