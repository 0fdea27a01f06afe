/*
 * Acts as one input slot of the synthesize screen and holds at most one gem. A dropped gem icon is
 * offered to GemSynthesizeUI; if accepted, it is parented here, removed from the inventory and
 * disabled. Tapping the slot undoes this. ReturnGemToPlayer, reached by SendMessage when the
 * screen is left, gives the gem straight back to the player.
 */
using UnityEngine;

public class GemSlotUI : MonoBehaviour
{
    UIButton m_GemObject;
    PlayerGem m_Gem;
    GemInventoryUI m_InventoryUI;
    GemSynthesizeUI m_SynthesizeUI;

    /// <summary>
    /// Destroys the held icon; with no icon held, nothing changes.
    /// </summary>
    public void UnplugGem()
    {
        if (m_GemObject != null)
        {
            Destroy(m_GemObject.gameObject);
            m_GemObject = null;
            m_Gem = null;
        }
    }

    void Start()
    {
        UIButton button = GetComponent<UIButton>();
        button.SetValueChangedDelegate(OnTapGem);

        m_InventoryUI = GO.Get<GemInventoryUI>();
        m_SynthesizeUI = GO.Get<GemSynthesizeUI>();
    }

    void OnEZDragDrop(EZDragDropParams parms)
    {
        // Occupied slots ignore drops, so each slot adds at most one gem to the synthesize count.
        if (parms.evt == EZDragDropEvent.Dropped && m_GemObject == null)
        {
            m_Gem = parms.dragObj.Data as PlayerGem;
            m_GemObject = parms.dragObj as UIButton;

            if(m_SynthesizeUI.PluginGem(m_Gem.rawGem, m_GemObject.gameObject))
            {
                parms.dragObj.DropHandled = true;
                parms.dragObj.transform.parent = this.transform;
                Utility.ResetLocalTransform(parms.dragObj.transform);

                m_InventoryUI.RemoveGem(m_Gem.rawGem);
                m_GemObject.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
            else
            {
                m_Gem = null;
                m_GemObject = null;
            }
        }
    }

    private void OnTapGem(IUIObject uo)
    {
        if(m_Gem != null)
        {
            // The count goes down before the gem returns to the inventory, which keeps the
            // synthesize button in step.
            m_SynthesizeUI.UnpluginGem(m_Gem.rawGem);
            m_InventoryUI.AddGem(m_Gem.rawGem);
            UnplugGem();
        }
    }

    private void ReturnGemToPlayer(Player player)
    {
        if(m_Gem != null)
        {
            // Goes to the player object rather than through GemInventoryUI, so no inventory page
            // is rebuilt.
            player.AddGem(m_Gem.rawGem);
            UnplugGem();
        }

    }
}
