using UnityEngine;

public class ItemUIManager : MonoBehaviour
{
    public ItemUI selectedItemUI;
}
