// Stand-in for EZ GUI's SpriteText: a text label that can be hidden.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string text = string.Empty;

    bool m_hidden;

    public string Text
    {
        get { return text; }
        set { text = value ?? string.Empty; }
    }

    public void Hide(bool tf)
    {
        m_hidden = tf;
    }

    public bool IsHidden()
    {
        return m_hidden;
    }
}
