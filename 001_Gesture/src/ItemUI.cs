using UnityEngine;

public class ItemUI : MonoBehaviour
{
    public Item item;
}
