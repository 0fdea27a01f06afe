using UnityEngine;

public class TreasureBoxUI : MonoBehaviour
{
    public TreasureType type;
    public string amountText;
}
