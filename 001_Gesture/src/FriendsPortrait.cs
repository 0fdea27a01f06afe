using UnityEngine;
using System.Collections.Generic;

public class FriendsPortrait : MonoBehaviour
{
    public void Build(Player player)
    {
    }

    public void Build(List<Item> items, bool female, bool showHat)
    {
    }

    public void SetVisible(bool visible)
    {
    }
}
