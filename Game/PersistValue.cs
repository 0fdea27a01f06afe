using UnityEngine;

/// <summary>
/// Flags and numbers kept across runs in PlayerPrefs, written at once.
/// </summary>
public class PersistValue
{
    public static bool HasValue(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) != 0;
    }

    public static void SetBool(string key, bool value)
    {
        SetInt(key, value ? 1 : 0);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }
}
