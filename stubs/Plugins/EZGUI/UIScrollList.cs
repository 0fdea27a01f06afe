// Stand-in for EZ GUI's UIScrollList: keeps its items in order, one itemSpacing apart down the
// list, sorted by sortDelegate when set, and scrolled by ScrollPosition (0 top to 1 bottom).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
    public float itemSpacing = 1f;
    public UIScrollListSortDelegate sortDelegate;
    public UIScrollListCompleteStartDelegate completeStartDelegate;

    List<GameObject> m_items = new List<GameObject>();
    float m_scrollPos;

    public float ScrollPosition
    {
        get { return m_scrollPos; }
    }

    void Start()
    {
        // The rows the scene holds under the list are its first items.
        foreach(Transform child in transform)
        {
            if(!m_items.Contains(child.gameObject))
            {
                m_items.Add(child.gameObject);
            }
        }
        PositionItems();

        if(completeStartDelegate != null)
        {
            completeStartDelegate();
        }
    }

    public void AddItem(GameObject go)
    {
        go.transform.parent = transform;
        m_items.Add(go);
        PositionItems();
    }

    public void RemoveItem(UIListItemContainer item, bool destroy)
    {
        if(m_items.Remove(item.gameObject))
        {
            if(destroy)
            {
                Destroy(item.gameObject);
            }
            PositionItems();
        }
    }

    public void ScrollListTo(float pos)
    {
        m_scrollPos = Mathf.Clamp01(pos);
        PositionItems();
    }

    void PositionItems()
    {
        if(sortDelegate != null)
        {
            m_items = m_items.OrderBy(o => o, Comparer<GameObject>.Create((a, b) => sortDelegate(a, b))).ToList();
        }

        float offset = m_scrollPos * Mathf.Max(0, m_items.Count - 1) * itemSpacing;
        for(int i = 0; i < m_items.Count; i++)
        {
            m_items[i].transform.localPosition = new Vector3(0, offset - i * itemSpacing, 0);
        }
    }
}
