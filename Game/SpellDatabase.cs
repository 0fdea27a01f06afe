/*
 * Keeps a list of spells that can be looked up and removed by id. It also writes spell lists as
 * comma-separated id:level text. The PlayerSpell overload flattens each entry into an id and a
 * level, then hands them to the int overload, which writes them as pairs.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

[AddComponentMenu("Wizard World/Spell Database")]
public class SpellDatabase : MonoBehaviour 
{
    public List<Spell> items = new List<Spell>();

    /// Adds a new item to the database
    public void AddSpell(Spell item)
    {
        // Null items are dropped without notice.
        if (item != null)
		{
			items.Add(item);
		}
    }

    public Spell GetById(int id)
    {
        // A linear scan: with duplicate ids the first match wins, and an unknown id gives null.
        foreach(var spell in items) {
            if(spell.id == id) {
                return spell;
            }
        }
        return null;
    }

    public void RemoveById(int id)
    {
        Spell itemToDelete = null;
        // Only the first spell carrying the id is removed; later duplicates stay.
        foreach(var item in items) {
            if(item.id == id) {
                itemToDelete = item;
                break;
            }
        }
        if(itemToDelete != null) {
            items.Remove(itemToDelete);
        }
    }

    public static string BuildString(List<int> spellList)
    {
        if(spellList == null) {
            return string.Empty;
        }
        // An odd count can't form id/level pairs, so the method logs and returns an empty string.
        if(spellList.Count % 2 != 0) {
            Logger.Log("Spells list didn't stored as pairs", LogLevel.ERROR);
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        // [3, 2, 7, 1] writes "3:2,7:1," and the trailing comma is cut below; an empty list gives
        // an empty string.
        for(int i = 0; i < spellList.Count / 2; ++i) {
            builder.Append(spellList[2 * i]);
            builder.Append(":");
            builder.Append(spellList[2 * i + 1]);
            builder.Append(",");
        }
        if(builder.Length > 0) {
            builder.Remove(builder.Length - 1, 1);
        }
        return builder.ToString();
    }

    public static string BuildString(List<PlayerSpell> spellList)
    {
        List<int> idAndLevel = new List<int>();
        // spellList and each entry's spell must be non-null here.
        foreach(var spell in spellList) {
            idAndLevel.Add(spell.spell.id);
            idAndLevel.Add(spell.level);
        }
        return BuildString(idAndLevel);
    }
}
