/*
 * Draws one friend's portrait, name and level in a slot, or hides the slot when it has no friend.
 * Setting info redraws only after Start has run, because Start draws whatever info was set before
 * it. Tapping the slot publishes its info as FriendsUI.selected. A slot flagged as the add-friend
 * button skips the input hookup and the drawing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("Wizard World/Friends Slot UI")]
public class FriendsSlotUI : MonoBehaviour {

	public bool isAddFriendButton;
	public UIRadioBtn button;
    public UIButton nameButton;
    public SysFontLabel nameLabel;
	public SpriteText levelLabel;
    public SpriteText levelNumber;
    public FriendsPortrait portrait;
    /// <summary>
    /// Guards redraws until Start has run, so the info setter does not touch the UI before it is
    /// set up.
    /// </summary>
    private bool m_Started;
    private FriendInfo m_Info;

    public FriendInfo info {
        get { return m_Info; }
        set {
            m_Info = value;
            if (m_Started) {
                UpdateUI();
            }
        }
    }

	void Start () {
        // add friend 在初始化时没有 button，不能 +=
        if (!isAddFriendButton) {
            button.SetInputDelegate(OnTapFriend);
            UpdateUI();
        }

        m_Started = true;
    }

    private void OnTapFriend(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            FriendsUI.selected = info;
        }
    }

    private void UpdateUI() {
        if (info != null) {
            ItemDatabase itemDB = GO.Get<ItemDatabase>();
            List<Item> items = new List<Item>();
            // Portrait ids with no matching item in the database are dropped, and the portrait is
            // built from the items that were found.
            foreach (var id in info.portrait) {
                var item = itemDB.GetById(id);
                if (item != null) {
                    items.Add(item);
                }
            }

            portrait.Build(items, info.gender == WWData.PlayerGender.Female ? true : false, info.showHat);

            // 显示
            SetVisible(true);
            nameLabel.SetText(info.nickName);
            levelNumber.Text = Convert.ToString(info.level);
        } else {
            SetVisible(false);
        }
    }

    private void SetVisible(bool visible) {
        if (portrait != null) {
            portrait.SetVisible(visible);
        }

        if (button != null) {
        	// Hiding scales the button to zero instead of deactivating it, so its GameObject stays
        	// active.
        	button.transform.localScale = visible ? Vector3.one : Vector3.zero;
        }
    }
    
}
