/*
 * Base class for objects that react to the first touch through the overridable TouchBegan,
 * TouchMove and TouchEnd hooks. Every enabled instance is kept in a static list, so LockAll and
 * UnlockAll can silence or restore all of them at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Touchable : MonoBehaviour
{
    static private List<Touchable> ms_Touchables = new List<Touchable>();

    public static void LockAll()
    {
        foreach (Touchable t in ms_Touchables)
        {
            t.locked = true;
        }
    }

    public static void UnlockAll()
    {
        foreach (Touchable t in ms_Touchables)
        {
            t.locked = false;
        }
    }

    public bool locked = false;

    /// <summary>
    /// Subclasses that override OnEnable or OnDisable must call the base method, or the object
    /// drops out of LockAll and UnlockAll. A disabled object is skipped by both and keeps its old
    /// lock state when enabled again.
    /// </summary>
    public virtual void OnEnable()
    {
        ms_Touchables.Add(this);
    }

    public virtual void OnDisable()
    {
        ms_Touchables.Remove(this);
    }

    public virtual void Update()
    {
        if (locked)
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                TouchBegan(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0));
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                TouchMove(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0));
            }
            // Canceled counts as an end, so subclasses always see the touch finish.
            if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                TouchEnd(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0));
            }
        }
    }

    public bool HasTouches()
    {
        return Input.touchCount > 0;
    }

    public virtual void TouchBegan(Vector3 position)
    {
    }

    public virtual void TouchMove(Vector3 position)
    {
    }

    public virtual void TouchEnd(Vector3 position)
    {
    }

}
