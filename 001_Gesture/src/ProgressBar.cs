using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public void SetValue(float value, bool animate)
    {
    }
}
