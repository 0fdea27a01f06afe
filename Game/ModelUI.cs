using UnityEngine;

/// <summary>
/// A modal screen: while it holds the lock, the touch objects behind it take no touches; its own
/// buttons still do.
/// </summary>
public class ModelUI : MonoBehaviour
{
    public void LockInput()
    {
        Touchable.LockAll();
    }

    public void UnlockInput()
    {
        Touchable.UnlockAll();
    }
}
