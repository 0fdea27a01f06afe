/*
 * Keeps named flags in one static dictionary shared by all callers. An unknown name reads as
 * false, and clearing keeps the key but sets it to false.
 */
using System.Collections.Generic;

public class EventTrigger
{

    private static Dictionary<string, bool> ms_Events = new Dictionary<string, bool>();

    public static bool Get(string name)
    {
        return ms_Events.ContainsKey(name) && ms_Events[name];
    }

    public static void Set(string name)
    {
        ms_Events[name] = true;
    }

    public static void Clear(string name)
    {
        if (ms_Events.ContainsKey(name))
        {
            ms_Events[name] = false;
        }
    }
}
