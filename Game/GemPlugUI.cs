/*
 * Drives the screen for plugging gems into the selected item's sockets. Start binds the first
 * GetSlotCount() inspector slots to the item's slot records, hides the rest, and shows a one-time
 * tutorial if the player owns any gems. Gems arrive through PluginGem, which GemPlugSlotUI calls
 * on drop; it writes the gem into the slot record and plays a color effect. Tapping a filled
 * socket asks for confirmation, then removes the gem, either returning it to the inventory or
 * losing it, and saves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GemPlugUI : MonoBehaviour
{
    /// <summary>
    /// Inspector-wired visuals for one socket; info is the item's slot record and gemObject is the
    /// icon displayed in it.
    /// </summary>
    [Serializable]
    public class Slot
    {
        public GameObject root;
        public Transform gemPos;
        public UIStateToggleBtn stateButton;
        public UIButton tapButton;
        public UIStateToggleBtn attributeType;
        public SpriteText attributeValue;

        public PlayerItem.Slot info { get; set; }
        public GameObject gemObject { get; set; }
        public GemPlugSlotUI slotUI { get; set; }

        /// <summary>
        /// Must run after info is set. It creates an icon only for a gem already plugged when the
        /// screen opens; gems plugged later reuse the dragged inventory icon.
        /// </summary>
        public void Init()
        {
            slotUI = tapButton.gameObject.GetComponent<GemPlugSlotUI>();

            if (info.gem != null)
            {
                gemObject = Instantiate(Resources.Load(info.gem.icon, typeof(GameObject))) as GameObject;
            }

            UpdateUI();
        }

        public void UpdateUI()
        {

            if (info.gem != null)
            {
                stateButton.SetToggleState("selected");
                gemObject.transform.parent = gemPos;
                Utility.ResetLocalTransform(gemObject.transform);
                attributeType.transform.localScale = Vector3.one;
                // The attribute toggle is switched by the name of the effect type.
                attributeType.SetToggleState(info.gem.effect.type.ToString());
                attributeValue.Text = "+" + info.gem.effect.ValueToString();
            }
            else
            {
                stateButton.SetToggleState("normal");
                attributeType.transform.localScale = Vector3.zero;
                // Destroys whatever icon is held, including one taken from the inventory through
                // PluginGem.
                Destroy(gemObject);
                gemObject = null;
            }
        }
    }

    public Slot[] slots;
    public GemInventoryUI inventoryUI;
	public GameObject takeoffConfirmMsgBox;
    public GameObject[] plugEffects;
    public GameObject messageObject;
    public string tutorialRes;

    PlayerManager m_PlayerMgr;
    PlayerItem m_Item;
    List<Slot> m_Slots = new List<Slot>();

    void Start()
    {
        m_PlayerMgr = GO.Get<PlayerManager>();

        // The item is looked up by the id of the item selected in ItemUIManager, so that selection
        // must exist before this Start runs.
        m_Item = m_PlayerMgr.localPlayer.GetItem(GO.Get<ItemUIManager>().selectedItemUI.item.id);
        for (int i = 0; i < m_Item.GetSlotCount(); i++)
        {
            slots[i].info = m_Item.slots[i];
            slots[i].tapButton.SetValueChangedDelegate(OnTapSlot);
            slots[i].tapButton.Data = slots[i];
            slots[i].Init();
            m_Slots.Add(slots[i]);
        }

        // Sockets from the item's slot count up to kMaxSlotCount are hidden by zero scale.
        for (int i = m_Item.GetSlotCount(); i < PlayerItem.kMaxSlotCount; i++)
        {
            slots[i].root.transform.localScale = Vector3.zero;
        }

        if(m_PlayerMgr.localPlayer.gems.Count > 0)
        {
            // The flag is set before the tutorial is created, so the tutorial is shown only while
            // the persisted flag is unset; its trigger button destroys it.
            if(!PersistValue.GetBool("SHOW_PLUG_GEM_TUTORIAL"))
            {
                PersistValue.SetBool("SHOW_PLUG_GEM_TUTORIAL", true);

                GameObject o = Instantiate(Resources.Load(tutorialRes, typeof(GameObject))) as GameObject;
                o.transform.Find("UI_Button_Trigger").GetComponent<UIButton>().SetValueChangedDelegate(delegate(IUIObject uo)
                {
                    Destroy(o);
                });
            }
        }
    }

    /// <summary>
    /// If the socket is occupied, shows a message and returns false. Otherwise it takes over the
    /// passed icon and spawns the effect prefab indexed by the gem's color value at the icon's
    /// position.
    /// </summary>
    public bool PluginGem(Gem gem, GameObject gemObject, int slot)
    {
        if(m_Slots[slot].info.gem == null)
        {
            m_Slots[slot].info.gem = gem;
            m_Slots[slot].gemObject = gemObject;
            m_Slots[slot].UpdateUI();

            var effect = Instantiate(plugEffects[(int)gem.color]) as GameObject;
            effect.transform.position = gemObject.transform.position;
            
            return true;
        }
        else
        {
            PromptMessage("LOC_MSG_GEM_SLOT_OCUPY");
            return false;
        }
    }

    private void OnTapSlot(IUIObject uo)
    {
        Slot slot = uo.Data as Slot;

        if (slot.info.gem != null)
		{
			var obj = GameObject.Instantiate(takeoffConfirmMsgBox) as GameObject;
			CommonMsgBox box = obj.GetComponent<CommonMsgBox>();
			box.Show(slot.info.gem.nameKey, "LOC_MSG_YES", delegate(bool ok)
			{
			    if (ok)
				{
					// When this test passes, the gem is lost instead of going back to the
					// inventory; the socket is still cleared and the data saved.
					if (Utility.ProbabilityTest(0.05f))
					{
						PromptMessage("LOC_MSG_GEM_BREAK");
					}
					else
					{
						inventoryUI.AddGem(slot.info.gem);
						PromptMessage("LOC_DRAW_SUCCESS");
					}
					// These steps run in both outcomes: clear the record, refresh the visuals,
					// make the slot UI forget the gem, then save.
					slot.info.gem = null;
					slot.UpdateUI();
					slot.slotUI.UnplugGem();
					m_PlayerMgr.SavePlayerData();
				}
			});
		}
	}

    void PromptMessage(string key)
    {
        GameObject obj = Instantiate(messageObject) as GameObject;
        obj.GetComponent<LocalLabel>().SetKey(key);
    }
}
