using UnityEngine;
using System.Collections.Generic;

public class ItemDatabase : MonoBehaviour
{
    public List<Item> items = new List<Item>();

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public Item GetById(int id)
    {
        return items.Find(i => i.id == id);
    }
}
