/*
 * Acts as the drop target for one socket on the plug screen. A gem icon dropped here is offered to
 * GemPlugUI for slotIndex. If accepted, the icon is reparented here, the gem is removed from the
 * inventory, player data is saved and the icon is disabled.
 */
using UnityEngine;

public class GemPlugSlotUI : MonoBehaviour
{
    public int slotIndex;

    UIButton m_GemObject;
    PlayerGem m_Gem;
    GemInventoryUI m_InventoryUI;
    GemPlugUI m_GemPlugUI;

    /// <summary>
    /// Only forgets the gem and icon; GemPlugUI clears the socket's visuals.
    /// </summary>
    public void UnplugGem()
    {
        m_Gem = null;
        m_GemObject = null;
    }

    void Start()
    {        
        m_InventoryUI = GO.Get<GemInventoryUI>();
        m_GemPlugUI = GO.Get<GemPlugUI>();
    }

    void OnEZDragDrop(EZDragDropParams parms)
    {
        if (parms.evt == EZDragDropEvent.Dropped)
        {
            PlayerGem gem = parms.dragObj.Data as PlayerGem;
            UIButton button = parms.dragObj as UIButton;
            if (m_GemPlugUI.PluginGem(gem.rawGem, button.gameObject, slotIndex))
            {
                m_Gem = gem;
                m_GemObject = button;

                parms.dragObj.DropHandled = true;
                parms.dragObj.transform.parent = this.transform;
                m_InventoryUI.RemoveGem(m_Gem.rawGem);
                GO.Get<PlayerManager>().SavePlayerData();
                m_GemObject.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
            else
            {
                m_Gem = null;
                m_GemObject = null;
            }
        }
    }
}
