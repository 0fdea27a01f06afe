using System;
using UnityEngine;

public class ItemListUI : MonoBehaviour
{
    public ItemListUI()
    {
    }

    private void Awake()
    {
        UIScrollList componentInChildren = base.GetComponentInChildren<UIScrollList>();
        componentInChildren.sortDelegate = new UIScrollListSortDelegate(this.SortItems);
        componentInChildren.completeStartDelegate = delegate {
            GO.Get<GlobalUI>().HideIndicator();
        };
    }

    /// <summary>
    /// Orders rows ascending by item level, then by rank; every row must contain an ItemUI with its
    /// item set.
    /// </summary>
    private int SortItems(GameObject o1, GameObject o2)
    {
        ItemUI componentInChildren = o1.GetComponentInChildren<ItemUI>();
        ItemUI itemUI = o2.GetComponentInChildren<ItemUI>();
        if (componentInChildren.item.level != itemUI.item.level)
        {
            return componentInChildren.item.level.CompareTo(itemUI.item.level);
        }
        // Ranks are compared by their integer values.
        int rank = (int)componentInChildren.item.rank;
        int num = (int)itemUI.item.rank;
        return rank.CompareTo(num);
    }
}
