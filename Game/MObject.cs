using System.Collections.Generic;

/// <summary>
/// A JSON object being built for a server request. PutObject takes any value the JSON writer can
/// write: another MObject, an array or list (of numbers, strings, MObjects or plain classes such as
/// WWData.ItemData, written by their public fields), a string or a number.
/// </summary>
public class MObject : Dictionary<string, object>
{
    public void PutInt(string key, int value)
    {
        this[key] = value;
    }

    public void PutString(string key, string value)
    {
        this[key] = value;
    }

    public void PutObject(string key, object value)
    {
        this[key] = value;
    }
}
