/*
 * Button that opens URL in the system browser: after base input handling, the invoking pointer
 * event schedules DoURL after delay seconds, and DoURL opens the link only if some network is
 * reachable. Copy carries URL over when settings are copied from another button of the same type,
 * and the Create helpers build a game object with this component attached.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/Weblink Button")]
public class UIBtnWWW : UIButton
{
    public string URL;
	
	public override void OnInput( ref POINTER_INFO ptr )
    {
        if(deleted == true)
        {
            return;
        }

        // Base handling runs before the enabled and hidden check, so a disabled button still gets
        // its normal state updates.
        base.OnInput( ref ptr );

        if(m_controlIsEnabled == false || IsHidden() == true)
        {
            return;
        }

        // if this button's pointer criteria are met, open the URL as long as the network is reachable
        if(ptr.evt == whenToInvoke)
        {
            // Because it is scheduled, reachability is checked when the link opens rather than
            // when the button is pressed.
            Invoke( "DoURL", delay );
        }
    }

    protected void DoURL()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL( URL );
        }
    }

    public override void Copy( SpriteRoot s )
    {
        // The single-argument form copies everything, including URL.
        Copy( s, ControlCopyFlags.All );
    }

    public override void Copy( SpriteRoot s, ControlCopyFlags flags )
    {
        base.Copy( s, flags );

        // Copying from another kind of button keeps the base settings but leaves URL unchanged.
        if(s is UIBtnWWW == false)
        {
            return;
        }

        UIBtnWWW other = (UIBtnWWW)s;

        // URL counts as a setting, so it is copied only when the Settings flag is present.
        if((flags & ControlCopyFlags.Settings) == ControlCopyFlags.Settings)
        {
            URL = other.URL;
        }
    }
    
    static public UIBtnWWW Create( string name,
                            Vector3 pos )
    {
        GameObject go = new GameObject( name );
        go.transform.position = pos;
        return (UIBtnWWW)go.AddComponent( typeof( UIBtnWWW ) );
    }

    static public UIBtnWWW Create( string name,
                            Vector3 pos,
                            Quaternion rotation )
    {
        GameObject go = new GameObject( name );
        go.transform.position = pos;
        go.transform.rotation = rotation;
        return (UIBtnWWW)go.AddComponent( typeof( UIBtnWWW ) );
    }
}
