// Stand-in for EZ GUI's AutoSpriteControlBase: a control's data, enabled state, drag and drop
// settings and its input and value-changed delegates.
using UnityEngine;

public class AutoSpriteControlBase : SpriteRoot, IUIObject
{
    protected bool m_controlIsEnabled = true;
    protected bool deleted;
    protected EZInputDelegate inputDelegate;
    protected EZValueChangedDelegate changeDelegate;

    public object Data { get; set; }
    public bool IsDraggable { get; set; }
    public bool DropHandled { get; set; }

    public void SetInputDelegate(EZInputDelegate del)
    {
        inputDelegate = del;
    }

    public void SetValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate = del;
    }

    // Input reaches the input delegate only while the control is live, enabled and shown.
    public virtual void OnInput(ref POINTER_INFO ptr)
    {
        if(deleted || !m_controlIsEnabled || IsHidden())
        {
            return;
        }

        if(inputDelegate != null)
        {
            inputDelegate(ref ptr);
        }
    }

    public void OnInput(POINTER_INFO ptr)
    {
        OnInput(ref ptr);
    }

    public override void Copy(SpriteRoot s)
    {
        Copy(s, ControlCopyFlags.All);
    }

    public virtual void Copy(SpriteRoot s, ControlCopyFlags flags)
    {
        base.Copy(s);

        AutoSpriteControlBase c = s as AutoSpriteControlBase;
        if(c != null && (flags & ControlCopyFlags.Settings) == ControlCopyFlags.Settings)
        {
            IsDraggable = c.IsDraggable;
            m_controlIsEnabled = c.m_controlIsEnabled;
        }
    }

    protected virtual void OnDestroy()
    {
        deleted = true;
    }
}
