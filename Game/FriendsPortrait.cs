/*
 * Rebuilds a character model from scratch each time. The Player overload collects the raw items
 * the player wears. The list overload clears every child, adds the body, then adds one loaded
 * model per item, each parented here with its local transform reset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A player's picture: the body of the gender and the models of the worn items, the hat only when
/// shown.
/// </summary>
public class FriendsPortrait : MonoBehaviour
{
    public void Build(Player player)
    {
        List<Item> items = new List<Item>();
        foreach (PlayerItem i in player.items) {
            if (i.weared) {
                items.Add(i.rawItem);
            }
        }
        Build(items, player.gender == WWData.PlayerGender.Female, player.showHat);
    }

    public void Build(List<Item> items, bool female, bool showHat)
    {
        // Unity defers Destroy to the end of the frame, so removing children while iterating over
        // them does not upset this loop.
        foreach (Transform part in transform) {
            Destroy(part.gameObject);
        }
        // The enum name completes the resource path, for example "Avatar_Female".
        AddPart("Avatar_" + (female ? WWData.PlayerGender.Female : WWData.PlayerGender.Male));
        foreach (Item item in items) {
            if (item.type != Item.Type.Hat || showHat) {
                AddPart(item.model);
            }
        }
    }

    void AddPart(string resource)
    {
        GameObject part = Instantiate(Resources.Load(resource, typeof(GameObject))) as GameObject;
        part.transform.parent = transform;
        Utility.ResetLocalTransform(part.transform);
    }

    public void SetVisible(bool visible)
    {
        Utility.SetGameObjectVisible(gameObject, visible);
    }
}
