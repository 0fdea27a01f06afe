// Stand-in for EZ GUI's UIButton: a press makes it active, its release normal again, and its
// invoking event (a tap by default) invokes methodToInvoke by name on scriptWithMethodToInvoke
// and calls its value-changed delegate.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
    public enum CONTROL_STATE
    {
        NORMAL,
        OVER,
        ACTIVE,
        DISABLED
    }

    public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    public float delay;
    public bool repeat;
    // A button used as a picture only takes no input.
    public bool forImage;
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";

    CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

    public CONTROL_STATE controlState
    {
        get { return m_ctrlState; }
    }

    public void SetControlState(CONTROL_STATE s)
    {
        m_ctrlState = s;
        m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
    }

    public override void OnInput(ref POINTER_INFO ptr)
    {
        if(deleted || !m_controlIsEnabled || IsHidden() || forImage)
        {
            return;
        }

        if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
            m_ctrlState = CONTROL_STATE.ACTIVE;
        }
        else if(ptr.evt != POINTER_INFO.INPUT_EVENT.NO_CHANGE && ptr.evt != POINTER_INFO.INPUT_EVENT.MOVE)
        {
            m_ctrlState = CONTROL_STATE.NORMAL;
        }

        base.OnInput(ref ptr);

        if(ptr.evt == whenToInvoke)
        {
            if(scriptWithMethodToInvoke != null)
            {
                scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
            }
            if(changeDelegate != null)
            {
                changeDelegate(this);
            }
        }
    }

    public override void Copy(SpriteRoot s, ControlCopyFlags flags)
    {
        base.Copy(s, flags);

        UIButton b = s as UIButton;
        if(b != null && (flags & ControlCopyFlags.Settings) == ControlCopyFlags.Settings)
        {
            whenToInvoke = b.whenToInvoke;
            delay = b.delay;
            repeat = b.repeat;
            m_ctrlState = b.m_ctrlState;
        }
    }
}
