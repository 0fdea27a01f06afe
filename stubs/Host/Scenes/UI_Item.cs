// Host (engine player stand-in): the item screen: the item list, the gem inventory (twelve slots,
// three pages), the socket panel copied for each selected item and the four merge slots.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Each gem's icon path is first registered to an object with a UIButton, named after the last
    /// part of the path. The socket and merge panels share the inventory and the GemMessage prefab.
    /// The socket panel has PlayerItem.kMaxSlotCount slots, each tap button holding its index, and
    /// it starts inactive. The four merge slots each carry an Animation; Synthesize starts inactive
    /// and its effect hidden.
    /// </summary>
    public static void UI_Item()
    {
        foreach (Gem gem in GO.Get<GemDatabase>().items) {
            GameObject icon = new GameObject(gem.icon.Substring(gem.icon.LastIndexOf('/') + 1));
            EnginePlayer.RegisterResource(gem.icon, icon);
            icon.AddComponent<UIButton>();
        }
        GameObject message = Prefab("GemMessage", b => b.AddComponent<LocalLabel>());

        ItemUIManager manager = Add<ItemUIManager>("Item");
        Transform root = manager.transform;
        manager.itemList = Add<UIScrollList>("List", Add<ItemListUI>("ItemList", root).transform);
        manager.itemUIObject = Prefab("ItemRow", b => {
            b.AddComponent<UIButton>();
            b.AddComponent<ItemUI>().nameLabel = LocalLabel(b.transform, "Name");
        }).GetComponent<ItemUI>();

        GemInventoryUI inventory = Add<GemInventoryUI>("Inventory", root);
        inventory.gemNameLabel = LocalLabel(inventory.transform, "GemName");
        inventory.effectLabel = LocalLabel(inventory.transform, "Effect");
        inventory.effectValueLabel = Label(inventory.transform, "EffectValue");
        inventory.slots = new Transform[12];
        for (int i = 0; i < inventory.slots.Length; i++) {
            inventory.slots[i] = Obj("Slot" + (i + 1), inventory.transform).transform;
            Obj("UI_Position_Gem", inventory.slots[i]);
            Label(inventory.slots[i], "UI_Label_Num");
        }
        inventory.pages = new UIRadioBtn[3];
        for (int i = 0; i < inventory.pages.Length; i++) {
            inventory.pages[i] = Add<UIRadioBtn>("Page" + (i + 1), inventory.transform);
        }

        GemPlugUI plug = Add<GemPlugUI>("GemPlug", root);
        plug.inventoryUI = inventory;
        plug.takeoffConfirmMsgBox = Box<CommonMsgBox>("TakeoffConfirmMsgBox", true);
        plug.plugEffects = new GameObject[] { Prefab("PlugEffectRed", b => { }), Prefab("PlugEffectBlue", b => { }),
                                              Prefab("PlugEffectPurple", b => { }), Prefab("PlugEffectWhite", b => { }) };
        plug.messageObject = message;
        Prefab("PlugGemTutorial", b => Button(b.transform, "UI_Button_Trigger"));
        plug.tutorialRes = "Prefabs/PlugGemTutorial";
        plug.slots = new GemPlugUI.Slot[PlayerItem.kMaxSlotCount];
        for (int i = 0; i < plug.slots.Length; i++) {
            GemPlugUI.Slot slot = plug.slots[i] = new GemPlugUI.Slot();
            slot.root = Obj("Socket" + (i + 1), plug.transform);
            slot.gemPos = Obj("Gem", slot.root.transform).transform;
            slot.stateButton = Add<UIStateToggleBtn>("State", slot.root.transform);
            slot.stateButton.states = new string[] { "normal", "selected" };
            slot.tapButton = Button(slot.root.transform, "Tap");
            slot.tapButton.gameObject.AddComponent<GemPlugSlotUI>().slotIndex = i;
            slot.attributeType = Add<UIStateToggleBtn>("Attribute", slot.root.transform);
            slot.attributeType.states = System.Enum.GetNames(typeof(Gem.Effect.Type));
            slot.attributeValue = Label(slot.attributeType.transform, "Value");
        }
        manager.gemPlugPanel = plug.gameObject;
        plug.gameObject.SetActive(false);

        GemSynthesizeUI merge = Add<GemSynthesizeUI>("Synthesize", root);
        merge.gemInventory = inventory;
        merge.slots = new GemSlotUI[4];
        for (int i = 0; i < merge.slots.Length; i++) {
            merge.slots[i] = Button(merge.transform, "Merge" + (i + 1)).gameObject.AddComponent<GemSlotUI>();
            merge.slots[i].gameObject.AddComponent<Animation>();
        }
        merge.synthesizeBtn = Button(merge.transform, "Synthesize");
        merge.synthesizeBtn.gameObject.SetActive(false);
        merge.synthesizeEffect = Button(merge.transform, "SynthesizeEffect");
        merge.synthesizeEffect.Hide(true);
        merge.closeBtn = Button(merge.transform, "Close");
        merge.helpButton = Button(merge.transform, "Help");
        merge.successEffectRed = Prefab("MergeEffectRed", b => { });
        merge.successEffectBlue = Prefab("MergeEffectBlue", b => { });
        merge.successEffectPurple = Prefab("MergeEffectPurple", b => { });
        merge.successEffectWhite = Prefab("MergeEffectWhite", b => { });
        merge.newGemPos = Obj("NewGem", merge.transform).transform;
        merge.messageObject = message;
        Prefab("MergeGemTutorial", b => Button(b.transform, "UI_Button_Trigger"));
        merge.tutorialRes = "Prefabs/MergeGemTutorial";
    }
}
