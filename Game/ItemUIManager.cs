using UnityEngine;

/// <summary>
/// The item screen: a row in the item list for each item the player owns. GemPlugUI reads the
/// selected item once, in its Start, so each selection shows a fresh copy of the socket panel.
/// </summary>
public class ItemUIManager : MonoBehaviour
{
    public ItemUI selectedItemUI;
    public ItemUI itemUIObject;
    public UIScrollList itemList;
    public GameObject gemPlugPanel;

    GameObject m_GemPlug;

    void Start()
    {
        foreach (PlayerItem item in GO.Get<PlayerManager>().localPlayer.items)
        {
            ItemUI ui = Instantiate(itemUIObject) as ItemUI;
            ui.item = item.rawItem;
            ui.name = "Item" + item.rawItem.id;
            itemList.AddItem(ui.gameObject);
        }
    }

    public void SelectItem(ItemUI ui)
    {
        selectedItemUI = ui;
        if (m_GemPlug != null)
        {
            // Gone at once, so that GO drops it from its cache and the new sockets find the new GemPlugUI.
            DestroyImmediate(m_GemPlug);
        }
        m_GemPlug = Instantiate(gemPlugPanel) as GameObject;
        m_GemPlug.SetActiveRecursively(true);
    }
}
