using UnityEngine;

/// <summary>
/// One row of the item list: shows its item's name, and a tap makes it the selected item.
/// </summary>
public class ItemUI : MonoBehaviour
{
    public Item item;
    public LocalLabel nameLabel;

    void Start()
    {
        nameLabel.SetKey(item.nameKey);
        GetComponent<UIButton>().SetValueChangedDelegate(OnTapItem);
    }

    void OnTapItem(IUIObject uo)
    {
        GO.Get<ItemUIManager>().SelectItem(this);
    }
}
