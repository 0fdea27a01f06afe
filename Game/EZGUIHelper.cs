/*
 * Helpers that hide or show a GUI control, either by scaling its transform to zero or one, or by
 * telling each sprite control and sprite text on it and beneath it to hide.
 */
using UnityEngine;

public static class EZGUIHelper
{
    /// <summary>
    /// Zero scale collapses the control and all its children; showing restores scale one, not any
    /// earlier custom scale.
    /// </summary>
    public static void SetControlVisible(GameObject control, bool visible)
    {
        if (visible)
        {
            control.transform.localScale = Vector3.one;
        }
        else
        {
            control.transform.localScale = Vector3.zero;
        }
    }

    public static void ShowControlRecursively(GameObject control, bool visible)
    {
        // GetComponentsInChildren includes the control itself but skips inactive objects; text
        // components are gathered in a separate pass below.
        var spriteRoots = control.GetComponentsInChildren<AutoSpriteControlBase>();

        foreach (var sprite in spriteRoots)
        {
            sprite.Hide(!visible);
        }

        var sprites = control.GetComponentsInChildren<SpriteText>();

        foreach (var sprite in sprites)
        {
            sprite.Hide(!visible);
        }
    }
}
