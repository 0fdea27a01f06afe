using UnityEngine;

public class PlayerInfoMinGUI : MonoBehaviour
{
    public void UpdateUI()
    {
    }
}
