// Stand-in for EZ GUI's UIListItemContainer: a scroll list row holding child controls.
using System.Collections.Generic;
using UnityEngine;

public class UIListItemContainer : AutoSpriteControlBase, IUIContainer
{
    List<GameObject> m_children = new List<GameObject>();
    List<GameObject> m_subjects = new List<GameObject>();

    public void AddChild(GameObject go)
    {
        if(!m_children.Contains(go))
        {
            m_children.Add(go);
        }
    }

    public void RemoveChild(GameObject go)
    {
        m_children.Remove(go);
    }

    public void AddSubject(GameObject go)
    {
        if(!m_subjects.Contains(go))
        {
            m_subjects.Add(go);
        }
    }

    public void RemoveSubject(GameObject go)
    {
        m_subjects.Remove(go);
    }
}
