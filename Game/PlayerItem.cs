using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An item the player owns: whether it is worn and the gems in its slots, one Slot a socket.
/// </summary>
public class PlayerItem
{
    public static readonly int kMaxSlotCount = 3;

    public class Slot
    {
        /// <summary>
        /// Null for an empty socket.
        /// </summary>
        public Gem gem;
    }

    public Item rawItem;
    public bool weared;
    public List<Slot> slots = new List<Slot>();

    public int GetSlotCount()
    {
        return slots.Count;
    }

    /// <summary>
    /// A new, unworn item with the item's empty sockets, at most kMaxSlotCount.
    /// </summary>
    public static PlayerItem FromRawItem(Item item)
    {
        PlayerItem playerItem = new PlayerItem { rawItem = item };
        for (int i = 0; i < Mathf.Min(item.slotCount, kMaxSlotCount); i++) {
            playerItem.slots.Add(new Slot());
        }
        return playerItem;
    }

    /// <summary>
    /// The items as the server takes them: id, worn flag and the gem ids of the sockets, -1 for an
    /// empty one.
    /// </summary>
    public static List<WWData.ItemData> GetJsonObject(List<PlayerItem> items)
    {
        List<WWData.ItemData> list = new List<WWData.ItemData>();
        foreach (PlayerItem i in items) {
            WWData.ItemData data = new WWData.ItemData { itemId = i.rawItem.id, weared = i.weared, gems = new List<int>() };
            foreach (Slot s in i.slots) {
                data.gems.Add(s.gem != null ? s.gem.id : -1);
            }
            list.Add(data);
        }
        return list;
    }
}
