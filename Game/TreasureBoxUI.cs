using UnityEngine;

/// <summary>
/// A treasure found in a slot: its type and amount, shown for a moment.
/// </summary>
public class TreasureBoxUI : MonoBehaviour
{
    public TreasureType type;
    public string amountText;
    public UIStateToggleBtn icon;
    public SpriteText amountLabel;
    public float showTime = 1.5f;

    void Start()
    {
        icon.SetToggleState(type.ToString());
        amountLabel.Text = amountText;
        Destroy(gameObject, showTime);
    }
}
