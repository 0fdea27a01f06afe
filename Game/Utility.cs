/*
 * Static helpers for game scripts: random checks, display text for percents, numbers, times and
 * levels, scene-wide toggling of renderers, scroll lists and sounds, transform copying and
 * resetting, UTC file-time conversion, and hex encoding. The only state is s_HiddenScrollLists,
 * which links a hide call of SetScrollListActive to the next show call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// Over all purpose class to handle small routines and little things not readily
// categorized elsewhere. ;)
public class Utility
{
    // Test against float value
    public static bool ProbabilityTest( float probability )
    {
        // The float range includes both ends, so 0 never passes, 1 passes unless the roll is
        // exactly 1.0, and 0.3 passes about 30% of the time.
        return UnityEngine.Random.Range( 0.0f, 1.0f ) < probability;
    }
	// Range Probability test
    public static T RangeProbTest<T>(List<T> items) where T:ProbObject
    {
        // Probabilities act as consecutive slices of 0..1: with 0.2, 0.5 and 0.3, a roll of 0.6 is
        // past 0.2 but under 0.7, so the second item is picked. If they sum below 1, a high roll
        // matches nothing and null is returned, as for a null or empty list.
        if (items != null && items.Count > 0)
        {
            float roll = UnityEngine.Random.Range(0.0f, 1.0f);
            float total = 0.0f;
            for (int i = 0; i < items.Count; i++)
            {
                total += items[i].probability;
                if (roll < total)
                {
                    return items[i];
                }
            }
        }
        return null;
    }

    public static string NicePercentString(float percent)
    {
        // Clamped to 0..1, then rounded to a tenth of a percent: 0.12345 gives 123 tenths and
        // returns "12.3", with no percent sign.
        percent = Mathf.Clamp01(percent);
        int tenths  = Mathf.RoundToInt(percent * 1000.0f);
        percent = ((float)tenths) / 10.0f;
        return string.Format("{0:F1}", percent);
    }

    // Call and "fire" a specific tween event by name
    public static void FireTweenEvent(GameObject go, string name)
    {
        iTweenEvent iEvent = iTweenEvent.GetEvent(go, name);
        if (iEvent)
            iEvent.Play();
    }

    // Call and "fire" all tween events on a given object. Include children as desired.
    public static void FireAllTweenEvent(GameObject go, bool recursively = false)
    {
        // Recursive mode includes the object itself plus all active children; otherwise only the
        // object's own events play.
        iTweenEvent[] events = recursively ? go.GetComponentsInChildren<iTweenEvent>() : go.GetComponents<iTweenEvent>();
        foreach (iTweenEvent e in events)
            e.Play();
    }

    // The lists hidden last; the search finds no inactive object, so showing them again uses these.
    static UnityEngine.Object[] s_HiddenScrollLists = new UnityEngine.Object[0];

    // Set the visibility of the scroll lists. Used for modal dialog functions.
    public static void SetScrollListActive(bool active)
    {
        // Hiding finds the active lists and remembers them, and showing reactivates the remembered
        // ones; a second hide before a show finds no active lists and replaces the remembered set
        // with an empty one.
        UnityEngine.Object[] lists = active ? s_HiddenScrollLists : GameObject.FindObjectsOfType(typeof(UIScrollList));
        if (!active)
            s_HiddenScrollLists = lists;
        foreach (UIScrollList l in lists)
        {
            // Lists destroyed since they were hidden compare equal to null and are skipped.
            if (l != null)
                l.gameObject.SetActiveRecursively(active);
        }
    }

    // Set all renderers in the scene to the visible state.
    public static void SetSceneVisible(bool visible)
    {
        UnityEngine.Object[] objects = GameObject.FindObjectsOfType(typeof(GameObject));
        foreach (GameObject o in objects)
        {
            // Objects without a SetVisible method are skipped without error.
            o.SendMessage("SetVisible", visible, SendMessageOptions.DontRequireReceiver);
        }

        UnityEngine.Object[] meshes = GameObject.FindObjectsOfType(typeof(Renderer));
        foreach (Renderer rend in meshes)
        {
            rend.enabled = visible;
        }

        // Animations are stopped for both true and false, so showing the scene does not restart
        // them.
        UnityEngine.Object[] anims = GameObject.FindObjectsOfType(typeof(FrameAnimation));
        foreach (FrameAnimation anim in anims)
        {
            anim.Stop();
        }
    }

    public static void SetVisibleRecursively(GameObject go, bool visible)
    {
        // Messages go only to direct children, not to the object itself or deeper descendants,
        // while renderers are toggled at every depth, including the object's own.
        foreach (Transform t in go.transform)
        {
            t.SendMessage("SetVisible", visible, SendMessageOptions.DontRequireReceiver);
        }

        UnityEngine.Object[] rends = go.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in rends)
        {
            rend.enabled = visible;
        }
    }

    // Set all sounds playing in scene to enable/disable
    public static void SetSceneSoundEnable(bool enable, params object[] ignoreObjects)
    {
        UnityEngine.Object[] sounds = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource source in sounds)
        {
            // Ignored entries may be given either as the sources themselves or as their game
            // objects.
            if (System.Array.IndexOf(ignoreObjects, source) >= 0 || System.Array.IndexOf(ignoreObjects, source.gameObject) >= 0)
                continue;
            // Enabling restarts every other source from the start, including ones that were not
            // playing.
            if (enable)
                source.Play();
            else
                source.Stop();
        }
    }

    public static void CopyTransform(Transform source, Transform destination)
    {
        // Position and rotation are world values, but localScale is copied as is, so under
        // differently scaled parents the sizes differ.
        destination.position = source.position;
        destination.rotation = source.rotation;
        destination.localScale = source.localScale;
    }

    public static void ResetLocalTransform(Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    // Set the visible of a game object: so that isRendering returns what you want
    public static void SetGameObjectVisible(GameObject go, bool visible)
    {
        // Unlike SetVisibleRecursively, no SetVisible message is sent.
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
        {
            renderer.enabled = visible;
        }
    }

    public static DateTime GetCurrentTime()
    {
        return DateTime.UtcNow;
    }

    public static long GetFileTime(DateTime dt)
    {
        // File time counts 100-nanosecond ticks since the Windows file-time epoch; earlier dates
        // make this throw.
        return dt.ToFileTimeUtc();
    }

    public static long GetCurrentFileTime()
    {
        return GetFileTime(GetCurrentTime());
    }

    public static DateTime ToDateTime(long fileTime)
    {
        try
        {
            // Negative or too-large values throw and fall back to DateTime.MinValue, so callers
            // test for that value instead of catching.
            return DateTime.FromFileTimeUtc(fileTime);
        }
        catch (Exception ex)
        {
            ex.ToString();
            return DateTime.MinValue.ToUniversalTime();
        }
    }

    public static DateTime ToDateTime(string fileTime)
    {
        try
        {
            // Null, empty, non-numeric or overflowing text also lands in the MinValue fallback.
            long time = Int64.Parse(fileTime);
            return ToDateTime(time);
        }
        catch (Exception ex)
        {
            ex.ToString();
            return DateTime.MinValue.ToUniversalTime();
        }
    }

    public static string NumberToString(long number)
    {
        // N0 groups digits by the current culture, e.g. 1234567 gives "1,234,567" in en-US.
        return string.Format("{0:N0}", number);
    }

    public static string NumberToString(int number)
    {
        return NumberToString((long)number);
    }

    public static string TimeToString(int seconds, bool h = true, bool m = true, bool s = true)
    {
        // E.g. 3725 seconds is 1 hour, 2 minutes and 5 seconds, giving "01:02:05"; hours are not
        // wrapped at 24.
        int hours = seconds / (60 * 60);
        int minutes = (seconds - hours * 60 * 60) / 60;
        int ss = seconds - hours * 60 * 60 - minutes * 60;

        string str = string.Empty;
        // Dropped parts are not folded into the others: 3725 with h off gives "02:05", and with s
        // off it gives "01:02:" with a trailing colon.
        if (h)
        {
            str += string.Format("{0:D2}:", hours);
        }
        if (m)
        {
            str += string.Format("{0:D2}:", minutes);
        }
        if (s)
        {
            str += string.Format("{0:D2}", ss);
        }

        return str;
    }

    // Return a level string for display : (format = "Lv xx")
    public static string LevelString(int level)
    {
        return "Lv " + level;
    }

    public static string BinToHex(byte[] data)
    {
        var result = new System.Text.StringBuilder();
        foreach(var a in data)
        {
            // Two uppercase hex digits per byte, e.g. bytes 10 and 255 give "0AFF".
            result.AppendFormat("{0:X2}", a);
        }
        return result.ToString();
    }

    public static byte[] HexToBin(string data)
    {
        // An odd-length string drops its final character; either letter case is accepted, and a
        // pair that isn't hex throws FormatException.
        var result = new byte[data.Length / 2];
        for (var i = 0; i < data.Length / 2; ++ i)
        {
            var v = System.Convert.ToInt32(data.Substring(i * 2, 2), 16);
            result[i] = (byte)v;
        }
        return result;
    } 
}
