using System;
using UnityEngine;

public class ItemListUI : MonoBehaviour
{
    public ItemListUI()
    {
    }

    private void Awake()
    {
        // Expects a UIScrollList among the children, or the next line throws.
        UIScrollList scrollList = base.GetComponentInChildren<UIScrollList>();
        scrollList.sortDelegate = new UIScrollListSortDelegate(this.SortItems);
        // Hides the global indicator once the list finishes starting.
        scrollList.completeStartDelegate = delegate {
            GO.Get<GlobalUI>().HideIndicator();
        };
    }

    /// <summary>
    /// Sorts by level, then by rank only when levels tie; levels 3 and 5 give a negative result, so
    /// level 3 comes first.
    /// </summary>
    private int SortItems(GameObject o1, GameObject o2)
    {
        ItemUI itemUI1 = o1.GetComponentInChildren<ItemUI>();
        ItemUI itemUI2 = o2.GetComponentInChildren<ItemUI>();
        if (itemUI1.item.level != itemUI2.item.level)
        {
            return itemUI1.item.level.CompareTo(itemUI2.item.level);
        }
        return itemUI1.item.rank.CompareTo(itemUI2.item.rank);
    }
}
