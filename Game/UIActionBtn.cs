/*
 * Button that sets the UI manager's ray mode before passing each event on to normal button
 * handling: a repeating button keeps the ray constant while active, and otherwise the invoking
 * event makes it momentary. The Create helpers build a new game object at a position and attach
 * this component.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/Action Button")]
public class UIActionBtn : UIButton
{
    public override void OnInput( ref POINTER_INFO ptr )
    {
        // Deleted controls ignore input entirely, without even the base handling.
        if(deleted)
        {
            return;
        }

        // Disabled or hidden buttons skip the ray change but still pass the event to the base
        // button.
        if(m_controlIsEnabled == false || IsHidden() == true)
        {
            base.OnInput( ref ptr );
            return;
        }

        if(repeat == true)
        {
            // This is set on every event, so leaving the active state switches the ray back to
            // inactive.
            UIManager.instance.RayActive = ( controlState == UIButton.CONTROL_STATE.ACTIVE ) ? UIManager.RAY_ACTIVE_STATE.Constant :
                                                                                               UIManager.RAY_ACTIVE_STATE.Inactive;
        }
        else if(ptr.evt == whenToInvoke)
        {
            UIManager.instance.RayActive = UIManager.RAY_ACTIVE_STATE.Momentary;
        }

        base.OnInput( ref ptr );
    }

    static public UIActionBtn Create( string name,
                            Vector3 pos )
    {
        GameObject go = new GameObject( name );
        go.transform.position = pos;
        return (UIActionBtn)go.AddComponent( typeof( UIActionBtn ) );
    }

    static public UIActionBtn Create( string name,
                            Vector3 pos,
                            Quaternion rotation )
    {
        GameObject go = new GameObject( name );
        go.transform.position = pos;
        go.transform.rotation = rotation;
        return (UIActionBtn)go.AddComponent( typeof( UIActionBtn ) );
    }       
}
