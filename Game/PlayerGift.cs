/*
 * Holds one gift of a type and count, and maps its type by enum order to a localization key, with
 * Unknow giving an empty string.
 */
using UnityEngine;

public class PlayerGift
{
    public enum Type
    {
        Unknow,
        Gold,
        Crystal,
        Level,
    }

    public int id;
    public Type type;
    public int count;
    public string createDate;

    private string[] kTypeNameKey = {
        string.Empty,
        "LOC_COIN",
        "LOC_CRYSTAL",
        "LOC_LEVEL",
    };

    public string GetTypeNameKey()
    {
        return kTypeNameKey[(int)type];
    }
}
