using UnityEngine;
using System.Collections.Generic;

public class MonsterDatabase : MonoBehaviour
{
    public List<Monster> items = new List<Monster>();

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public Monster GetById(int id)
    {
        return items.Find(m => m.id == id);
    }
}
