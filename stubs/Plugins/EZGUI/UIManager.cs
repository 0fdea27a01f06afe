// Stand-in for EZ GUI's UIManager: the one object that takes the pointer's input for the
// controls. LockInput and UnlockInput count, and input goes through only while none is held.
// Tap and Drag are what a finger does on a control.
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public enum RAY_ACTIVE_STATE
    {
        Inactive,
        Momentary,
        Constant
    }

    static UIManager s_Instance;

    public List<Camera> uiCameras = new List<Camera>();

    int m_lockCount;

    public RAY_ACTIVE_STATE RayActive { get; set; }

    public bool inputLocked
    {
        get { return m_lockCount > 0; }
    }

    public static UIManager instance
    {
        get
        {
            if(s_Instance == null)
            {
                s_Instance = (UIManager)FindObjectOfType(typeof(UIManager));
                if(s_Instance == null)
                {
                    s_Instance = new GameObject("UIManager").AddComponent<UIManager>();
                }
            }
            return s_Instance;
        }
    }

    public static bool Exists()
    {
        if(s_Instance == null)
        {
            s_Instance = (UIManager)FindObjectOfType(typeof(UIManager));
        }
        return s_Instance != null;
    }

    void Awake()
    {
        if(s_Instance == null)
        {
            s_Instance = this;
        }
    }

    // The cameras whose views take input, first the one at index 0.
    public void AddCamera(Camera cam, LayerMask mask, float depth, int index)
    {
        uiCameras.Insert(Mathf.Clamp(index, 0, uiCameras.Count), cam);
    }

    public void LockInput()
    {
        m_lockCount++;
    }

    public void UnlockInput()
    {
        if(m_lockCount > 0)
        {
            m_lockCount--;
        }
    }

    // A finger pressed and lifted on the control. False when input is locked.
    public bool Tap(IUIObject obj)
    {
        if(inputLocked)
        {
            return false;
        }
        POINTER_INFO ptr = new POINTER_INFO();
        ptr.targetObj = obj;
        ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
        obj.OnInput(ref ptr);
        ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
        obj.OnInput(ref ptr);
        return true;
    }

    // A finger pressing the control and carrying it onto target. The drop target and the dragged
    // object get OnEZDragDrop with Dropped; a drop that no one handled puts the object back.
    // False when input is locked or the control is not draggable.
    public bool Drag(IUIObject obj, GameObject target)
    {
        if(inputLocked || !obj.IsDraggable)
        {
            return false;
        }
        POINTER_INFO ptr = new POINTER_INFO();
        ptr.targetObj = obj;
        ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
        obj.OnInput(ref ptr);
        ptr.evt = POINTER_INFO.INPUT_EVENT.DRAG;
        obj.OnInput(ref ptr);

        Vector3 start = obj.transform.position;
        obj.DropHandled = false;
        obj.transform.position = target.transform.position;

        EZDragDropParams parms = new EZDragDropParams(EZDragDropEvent.Dropped, obj, target);
        target.SendMessage("OnEZDragDrop", parms, SendMessageOptions.DontRequireReceiver);
        if(obj.gameObject != target)
        {
            obj.gameObject.SendMessage("OnEZDragDrop", parms, SendMessageOptions.DontRequireReceiver);
        }

        ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE_OFF;
        obj.OnInput(ref ptr);
        if(!obj.DropHandled && obj.gameObject != null)
        {
            obj.transform.position = start;
        }
        return true;
    }
}
