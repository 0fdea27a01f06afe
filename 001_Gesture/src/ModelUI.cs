using UnityEngine;

public class ModelUI : MonoBehaviour
{
    public void LockInput()
    {
    }

    public void UnlockInput()
    {
    }
}
