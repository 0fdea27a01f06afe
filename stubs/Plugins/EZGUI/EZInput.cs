// Stand-in for EZ GUI's input types: the pointer event, the control interfaces, drag and drop.
using UnityEngine;

/// <summary>
/// Only the event and the target object are carried here; EZ GUI's pointer info also holds the
/// pointer's position, ray and hit.
/// </summary>
public struct POINTER_INFO
{
    public enum INPUT_EVENT
    {
        NO_CHANGE,
        PRESS,
        RELEASE,
        TAP,
        MOVE,
        DRAG,
        RELEASE_OFF
    }

    public INPUT_EVENT evt;
    public IUIObject targetObj;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZValueChangedDelegate(IUIObject obj);

public interface IEZDragDrop
{
    GameObject gameObject { get; }
    Transform transform { get; }
    object Data { get; set; }
    bool IsDraggable { get; set; }
    bool DropHandled { get; set; }
}

public interface IUIObject : IEZDragDrop
{
    void OnInput(ref POINTER_INFO ptr);
}

public enum EZDragDropEvent
{
    Dropped
}

public struct EZDragDropParams
{
    public EZDragDropEvent evt;
    public IUIObject dragObj;
    public GameObject dropTarget;

    public EZDragDropParams(EZDragDropEvent e, IUIObject obj, GameObject target)
    {
        evt = e;
        dragObj = obj;
        dropTarget = target;
    }
}

[System.Flags]
public enum ControlCopyFlags
{
    None = 0,
    Settings = 1,
    All = ~0
}
