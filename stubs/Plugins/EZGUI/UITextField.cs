// Stand-in for EZ GUI's UITextField: a tap opens the device keyboard, whose text the field takes
// while it is open.
using UnityEngine;

public class UITextField : AutoSpriteControlBase
{
    public TouchScreenKeyboardType type = TouchScreenKeyboardType.Default;

    string m_text = string.Empty;
    TouchScreenKeyboard m_keyboard;

    public string Text
    {
        get { return m_text; }
        set { m_text = value ?? string.Empty; }
    }

    public string Content
    {
        get { return m_text; }
    }

    public override void OnInput(ref POINTER_INFO ptr)
    {
        base.OnInput(ref ptr);

        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && m_controlIsEnabled && !IsHidden() && !deleted)
        {
            m_keyboard = TouchScreenKeyboard.Open(m_text, type, false, false, false, false);
        }
    }

    void Update()
    {
        if(m_keyboard != null)
        {
            m_text = m_keyboard.text;
            if(!m_keyboard.active)
            {
                m_keyboard = null;
            }
        }
    }
}
