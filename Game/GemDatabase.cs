using UnityEngine;
using System.Collections.Generic;

public class GemDatabase : MonoBehaviour
{
    public List<Gem> items = new List<Gem>();

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public Gem GetById(int id)
    {
        return items.Find(g => g.id == id);
    }

    /// <summary>
    /// Any gem of that level, each equally likely; null when there is none.
    /// </summary>
    public Gem GetRandomGemByLevel(int level)
    {
        List<Gem> gems = items.FindAll(g => g.level == level);
        return gems.Count > 0 ? gems[Random.Range(0, gems.Count)] : null;
    }
}
