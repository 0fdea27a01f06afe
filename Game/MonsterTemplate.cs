using UnityEngine;

public class MonsterTemplate : MonoBehaviour
{
    public MonsterInfo[] templates = new MonsterInfo[PlayerTemplate.kMaxLevel];

    /// <summary>
    /// Levels are 1-based and clamped to the templates, as in PlayerTemplate.
    /// </summary>
    public MonsterInfo GetMonsterInfo(int level)
    {
        level--;
        level = Mathf.Clamp(level, 0, templates.Length - 1);
        return templates[level];
    }
}
