// Host (engine player stand-in): the friends scene: the friend rows on the scroll list, the add,
// remove and challenge buttons, the request screen and the gift list.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The FriendsRow prefab and the first row inside the list are both built by FriendsRow, each
    /// with three slots; the request screen uses FriendSlot for its single slot.
    /// </summary>
    public static void UI_Friends()
    {
        GameObject emptyRow = Prefab("FriendsRow", b => FriendsRow(b));
        GameObject requests = Prefab("FriendRequests", b => {
            FriendsRequestUI ui = b.AddComponent<FriendsRequestUI>();
            ui.slot = FriendSlot(b.transform, "Slot");
            ui.acceptButton = Button(b.transform, "Accept");
            ui.refuseButton = Button(b.transform, "Refuse");
        });
        GameObject gifts = Prefab("PlayerGifts", b => {
            PlayerGiftsMsgBox box = b.AddComponent<PlayerGiftsMsgBox>();
            box.listLabel = Label(b.transform, "List");
            box.closeButton = Button(b.transform, "Close");
        });

        FriendsUI ui = Add<FriendsUI>("Friends");
        ui.emptyRow = emptyRow;
        ui.friendRequestObj = requests;
        ui.giftListObj = gifts;
        ui.returnHomeButton = Button(ui.transform, "Home");
        Calls(Button(ui.transform, "Gift"), ui, "OnTapGift");
        ui.friendsUI = Obj("Panel", ui.transform);
        Transform panel = ui.friendsUI.transform;
        ui.friendsList = Add<UIScrollList>("List", panel);
        ui.firstRow = FriendsRow(Obj("Row", ui.friendsList.transform));
        ui.challengeButton = Button(panel, "Challenge");
        ui.removeButton = Button(panel, "Remove");
        ui.magicCodeTxt = Add<UITextField>("MagicCode", panel);
        ui.addFriendButton = Button(panel, "Add");
        ui.magicCodeLabel = Label(panel, "MyMagicCode");
    }

    static FriendsRowUI FriendsRow(GameObject row)
    {
        row.AddComponent<UIListItemContainer>();
        FriendsRowUI ui = row.AddComponent<FriendsRowUI>();
        ui.slots = new FriendsSlotUI[] { FriendSlot(row.transform, "Slot1"), FriendSlot(row.transform, "Slot2"), FriendSlot(row.transform, "Slot3") };
        return ui;
    }

    /// <summary>
    /// A friend's slot: its radio button holds the name, level and portrait, which hide with it.
    /// </summary>
    static FriendsSlotUI FriendSlot(Transform parent, string name)
    {
        FriendsSlotUI slot = Add<FriendsSlotUI>(name, parent);
        slot.button = Add<UIRadioBtn>("Button", slot.transform);
        slot.nameLabel = NameLabel(slot.button.transform, "Name");
        slot.levelLabel = Label(slot.button.transform, "Lv", "Lv");
        slot.levelNumber = Label(slot.button.transform, "Level");
        slot.portrait = Add<FriendsPortrait>("Portrait", slot.button.transform);
        return slot;
    }
}
