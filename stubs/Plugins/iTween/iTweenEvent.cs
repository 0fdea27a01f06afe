// Stand-in for iTweenEvent: a named tween kept on an object and played by name; playing it runs
// its iTween call, which lands at once.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
    public enum TweenType
    {
        MoveTo,
        ScaleTo,
        AudioTo
    }

    public string tweenName = string.Empty;
    public TweenType type;
    public Dictionary<string, object> values = new Dictionary<string, object>();

    public static iTweenEvent GetEvent(GameObject obj, string tweenName)
    {
        foreach(iTweenEvent e in obj.GetComponents<iTweenEvent>())
        {
            if(e.tweenName == tweenName)
            {
                return e;
            }
        }
        return null;
    }

    public void Play()
    {
        Hashtable args = new Hashtable(values);
        if(type == TweenType.MoveTo)
        {
            iTween.MoveTo(gameObject, args);
        }
        else if(type == TweenType.AudioTo)
        {
            iTween.AudioTo(gameObject, args);
        }
        else
        {
            iTween.ScaleTo(gameObject, args);
        }
    }
}
