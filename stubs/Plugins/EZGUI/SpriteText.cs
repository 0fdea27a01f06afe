// Stand-in for EZ GUI's SpriteText: a text label that can be hidden and coloured.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;

    [SerializeField] bool m_hidden;

    public string Text
    {
        get { return text; }
        set { text = value ?? string.Empty; }
    }

    public void SetColor(Color c)
    {
        color = c;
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
