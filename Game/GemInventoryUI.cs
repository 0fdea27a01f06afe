/*
 * Shows the local player's gems as a paged grid of kSlotCount slots per page. Start pairs each
 * slot transform with its gem anchor and count label, and numbers the page radio buttons from 1.
 * Every change (adding or removing a gem, or switching page) goes through ReloadCurrentPage, which
 * empties all slots and refills them from the player's gem list. Each filled slot gets an
 * instantiated, draggable icon carrying a GemUI. Tapping the icon shows the gem's name and effect
 * in the detail labels, and pressing it plays its sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class GemInventoryUI : MonoBehaviour
{
    /// <summary>
    /// Pairs a slot's anchor and count label with the gem shown there; a null gem means the slot is
    /// empty.
    /// </summary>
    public class Slot
    {
        public Transform gemPos { get; set; }
        public SpriteText countLabel { get; set; }
        public PlayerGem gem { get; set; }
    }

    /// <summary>
    /// Gems per page: page n shows gem list indices from (n-1)*12 up to, but not including, n*12.
    /// </summary>
    const int kSlotCount = 12;

    public LocalLabel gemNameLabel;
    public LocalLabel effectLabel;
    public SpriteText effectValueLabel;
    public Transform[] slots;
    public UIRadioBtn[] pages;
    /// <summary>
    /// Invoked once at the end of Start, after the first page has been built.
    /// </summary>
    public VoidDelegate loadComplete { get; set; }

    PlayerManager m_PlayerMgr;
    List<Slot> m_Slots;    
    /// <summary>
    /// Indexed in OnTapGem by the integer value of a gem effect's type, so entry i names the effect
    /// type whose value is i.
    /// </summary>
    static readonly string[] kAttributeNameKey = new string[]
    { "LOC_GEM_HP", "LOC_GEM_CRTICAL", "LOC_GEM_FIRE_DMG", "LOC_GEM_ICE_DMG", 
      "LOC_GEM_THUNDER_DMG", "LOC_GEM_FIRE_DEF", "LOC_GEM_ICE_DEF", "LOC_GEM_THUNDER_DEF"};
    /// <summary>
    /// 1-based, matching the Data values that Start assigns to the page buttons.
    /// </summary>
    int m_CurrentPage = 1;

    /// <summary>
    /// Null is ignored. Otherwise the gem goes to the player, and the page is rebuilt from the
    /// player's list, so the new gem appears only if it falls within the current page's range.
    /// </summary>
    public void AddGem(Gem gem)
    {
        if (gem != null)
        {
            m_PlayerMgr.localPlayer.AddGem(gem);
            ReloadCurrentPage();
        }
    }

    /// <summary>
    /// Removes from the player by gem id, then rebuilds the page so the slots match the player's
    /// list again.
    /// </summary>
    public void RemoveGem(Gem gem)
    {
        if(gem != null)
        {
            m_PlayerMgr.localPlayer.RemoveGem(gem.id);
            ReloadCurrentPage();
        }
    }

    /// <summary>
    /// First empties any slot whose gem count has reached zero. Then it shows the count for filled
    /// slots and hides the label (scale zero) for empty ones.
    /// </summary>
    public void UpdateInventoryUI()
    {
        foreach (var item in m_Slots)
        {
            if(item.gem != null)
            {
                if(item.gem.count == 0)
                {
                    DestroySlot(item);
                }
            }

            if (item.gem != null)
            {
                item.countLabel.transform.localScale = Vector3.one;
                item.countLabel.Text = item.gem.count.ToString();
            }
            else
            {
                item.countLabel.transform.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Fills the first empty slot in list order; if every slot is taken, the gem is not shown. The
    /// icon prefab is loaded from Resources by the gem's icon path, then parented under the slot
    /// anchor with its local transform reset.
    /// </summary>
    void AddGemToSlot(PlayerGem gem)
    {
        foreach (var item in m_Slots)
        {
            if (item.gem == null)
            {
                item.gem = gem;

                GameObject gemObj = Instantiate(Resources.Load(item.gem.rawGem.icon, typeof(GameObject))) as GameObject;
                gemObj.transform.parent = item.gemPos;
                Utility.ResetLocalTransform(gemObj.transform);

                item.countLabel.transform.localScale = Vector3.one;
                item.countLabel.Text = item.gem.count.ToString();

                // GemUI copies this gem into the button's Data in its Start, which is where
                // OnTapGem and the drop targets read it.
                GemUI ui = gemObj.AddComponent<GemUI>();
                ui.gem = gem;
                UIButton b = ui.GetComponent<UIButton>();
                b.forImage = false;
                // Dragging lets the icon be dropped onto the plug and synthesize slots, which read
                // the gem from its Data.
                b.IsDraggable = true;
                b.SetInputDelegate(OnTapGem);
            
                break;
            }
        }
    }

    /// <summary>
    /// Example with 30 gems on page 3: begin = 24, and gemEnd = 24 + Clamp(6, 0, 12) = 30, so gems
    /// 24 to 29 fill six slots. If begin is at or past the gem count, the page stays empty and only
    /// the detail labels are cleared.
    /// </summary>
    private void ReloadCurrentPage()
    {
        // Clearing first means AddGemToSlot's search for an empty slot starts again at the first
        // slot.
        DestroyCurrentPage();
        int begin = (m_CurrentPage - 1) * kSlotCount;
        if (m_PlayerMgr.localPlayer.gems.Count > begin)
        {
            int gemEnd = begin + Mathf.Clamp(m_PlayerMgr.localPlayer.gems.Count - begin, 0, kSlotCount);
            for (int i = begin; i < gemEnd; i++)
            {
                AddGemToSlot(m_PlayerMgr.localPlayer.gems[i]);
            }
            UpdateInventoryUI();
        }
        // Detail labels are cleared on every reload, because the gem tapped before may no longer
        // be on the page.
        ResetSelectedSlot();
    }

    private void DestroyCurrentPage()
    {
        foreach (var item in m_Slots)
        {
            DestroySlot(item);
        }
    }

    /// <summary>
    /// Destroys every child under the slot anchor rather than a tracked icon reference, then marks
    /// the slot empty and hides its count. Unity's Destroy takes effect at the end of the frame.
    /// </summary>
    private void DestroySlot(Slot slot)
    {
        foreach (var p in slot.gemPos)
        {
            GameObject.Destroy((p as Transform).gameObject);
        }
        slot.gem = null;
        slot.countLabel.transform.localScale = Vector3.zero;
    }

    void ResetSelectedSlot()
    {
        gemNameLabel.labelControl.Text = string.Empty;
        effectLabel.labelControl.Text = string.Empty;
        effectValueLabel.Text = string.Empty;
    }

    /// <summary>
    /// Expects each slot transform to have children named UI_Position_Gem and UI_Label_Num.
    /// </summary>
    void Start()
    {
        m_PlayerMgr = GO.Get<PlayerManager>();
        m_Slots = new List<Slot>();        
        foreach (var item in slots)
        {
            Slot slot = new Slot();
            slot.gemPos = item.Find("UI_Position_Gem");
            slot.countLabel = item.Find("UI_Label_Num").GetComponent<SpriteText>();
            m_Slots.Add(slot);
        }
        
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].Data = i + 1;
            pages[i].SetInputDelegate(OnTapPage);
        }

        ReloadCurrentPage();
        if (loadComplete != null)
        {
            loadComplete();
        }
    }

    /// <summary>
    /// Tapping the page that is already active does nothing; any other page triggers a full reload.
    /// </summary>
    void OnTapPage(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            int page = System.Convert.ToInt32(ptr.targetObj.Data);
            if (page != m_CurrentPage)
            {
                m_CurrentPage = page;
                ReloadCurrentPage();
            }
        }
    }

    /// <summary>
    /// A TAP fills the detail labels from the gem in the button's Data. A PRESS plays the first
    /// AudioSource found on the icon or its children, if there is one.
    /// </summary>
    void OnTapGem(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            PlayerGem gem = ptr.targetObj.Data as PlayerGem;

            gemNameLabel.SetKey(gem.rawGem.nameKey);

			// The effect type cast to int picks the name key; for example, type value 2 picks the
			// third key.
			int idx = (int)gem.rawGem.effect.type;
            effectLabel.SetKey(kAttributeNameKey[idx]);
            effectValueLabel.Text = "+" + gem.rawGem.effect.ValueToString();
        }
        else if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            AudioSource audio = ptr.targetObj.gameObject.GetComponentInChildren<AudioSource>();
            if(audio != null)
            {
                audio.PlayOneShot(audio.clip);
            }
        }
    }    
}
