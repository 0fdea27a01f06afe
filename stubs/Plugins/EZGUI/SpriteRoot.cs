// Stand-in for EZ GUI's SpriteRoot: the base of every sprite, with its anchor and visibility.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
    public enum ANCHOR_METHOD
    {
        UPPER_LEFT,
        UPPER_CENTER,
        UPPER_RIGHT,
        MIDDLE_LEFT,
        MIDDLE_CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }

    public ANCHOR_METHOD anchor = ANCHOR_METHOD.MIDDLE_CENTER;

    [SerializeField] protected bool m_hidden;

    public virtual void Hide(bool tf)
    {
        m_hidden = tf;
    }

    public bool IsHidden()
    {
        return m_hidden;
    }

    public virtual void Copy(SpriteRoot s)
    {
        anchor = s.anchor;
        m_hidden = s.m_hidden;
    }
}
