// Stand-in for the iTween tweening library: a tween lands on its end value at once, then calls
// its "oncomplete" method by name on "oncompletetarget" or the tweened object.
using System.Collections;
using UnityEngine;

public static class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(args.Length / 2);
        // A trailing unpaired argument is dropped without a word, whereas iTween's own Hash logs
        // an error and returns null when the argument count is odd.
        for(int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 position = args["position"] is Transform ? ((Transform)args["position"]).position : (Vector3)args["position"];
        if(args["islocal"] is bool && (bool)args["islocal"])
        {
            target.transform.localPosition = position;
        }
        else
        {
            target.transform.position = position;
        }
        Complete(target, args);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = args["scale"] is Transform ? ((Transform)args["scale"]).localScale : (Vector3)args["scale"];
        Complete(target, args);
    }

    public static void AudioTo(GameObject target, Hashtable args)
    {
        target.GetComponent<AudioSource>().volume = (float)args["volume"];
        Complete(target, args);
    }

    static void Complete(GameObject target, Hashtable args)
    {
        string method = args["oncomplete"] as string;
        if(!string.IsNullOrEmpty(method))
        {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? target;
            receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        }
    }
}
