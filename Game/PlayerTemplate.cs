/*
 * Holds player stats per level in an array of kMaxLevel entries. GetPlayerInfo turns a 1-based
 * level into an index and clamps it, so level 0 reads entry 0 and level 75 reads entry 69.
 */
using UnityEngine;

[System.Serializable]
public class PlayerInfo
{
    public int exp;
    public int health;
    public float armor;
}

[System.Serializable]
public class PlayerTemplate : MonoBehaviour
{
    public static readonly int kMaxLevel = 70;

    public PlayerInfo[] templates = new PlayerInfo[kMaxLevel];

    public PlayerInfo GetPlayerInfo(int level)
    {
        level--;
        level = Mathf.Clamp(level, 0, kMaxLevel - 1);
        return templates[level];
    }
}
