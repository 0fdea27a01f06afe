// Stand-in for iTweenEvent: a named tween kept on an object and played by name; playing it runs
// its iTween call, which lands at once.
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
    // The end value, serialized so that a prefab's copies keep it: the position or scale, or the
    // volume of an AudioTo.
    public Vector3 to;
    public float volume;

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
        if(type == TweenType.MoveTo)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", to));
        }
        else if(type == TweenType.AudioTo)
        {
            iTween.AudioTo(gameObject, iTween.Hash("volume", volume));
        }
        else
        {
            iTween.ScaleTo(gameObject, iTween.Hash("scale", to));
        }
    }
}
