using UnityEngine;

/// <summary>
/// A bar whose fill, scaled along x, shows a value from 0 to 1.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public Transform fill;

    public void SetValue(float value, bool animate)
    {
        Vector3 scale = new Vector3(Mathf.Clamp01(value), 1, 1);
        if (animate) {
            iTween.ScaleTo(fill.gameObject, iTween.Hash("scale", scale, "time", 0.3f, "islocal", true));
        } else {
            fill.localScale = scale;
        }
    }
}
