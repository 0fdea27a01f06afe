/*
 * Fills one row of friend slots in order, skipping the add-friend button slot. Infos added before
 * Awake are only kept in m_Infos and are drawn in Start. After Awake, Add also writes straight
 * into the next free slot, and m_SlotOccupyCount counts filled slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendsRowUI : MonoBehaviour {

	public FriendsSlotUI[] slots;
    private List<FriendsSlotUI> m_Slots;
	private int m_SlotOccupyCount;
    private List<FriendInfo> m_Infos = new List<FriendInfo>();

	void Awake() {
        // 记录在这一行中可用的插槽
        m_Slots = new List<FriendsSlotUI>();
        foreach (var slot in slots) {
            if (!slot.isAddFriendButton) {
                m_Slots.Add(slot);
				slot.info = null;	// 清空
            }
        }
	}

    void Start() {
        // 显示暂存的好友信息
        for (int i = 0; i < m_Infos.Count; ++i) {
            m_Slots[i].info = m_Infos[i];
        }
    }

	// 是否已满
	public bool IsFull() {
		// Before Awake there is no slot list, so the row never reports full and adds are only
		// buffered.
		if (m_Slots == null) {
			return false;
		} else if (m_SlotOccupyCount >= m_Slots.Count) {
			return true;
		} else {
			return false;
		}
	}

	// 是否没有任何好友
	public bool IsEmpty() {
		return m_SlotOccupyCount == 0;
	}
	
	public void Add(FriendInfo info) {
		if (!IsFull()) {
			m_Infos.Add(info);
            // 显示好友信息
            if (m_Slots != null) {
                // The occupy count doubles as the index of the next free slot, e.g. two friends
                // fill slots 0 and 1, and the next goes to 2.
                m_Slots[m_SlotOccupyCount].info = info;
            }
			++m_SlotOccupyCount;
		}
	}

    // 清空
    public void Clear() {
		foreach (var slot in m_Slots) {
			slot.info = null;	// 清空
		}
		m_SlotOccupyCount = 0;	// 归零
        m_Infos.Clear();
    }
	
}
