// Host (engine player stand-in): the purchase scene: the balances, the balance button's place, the
// back button and the four exchange buttons (OnTapExchange1 to 4).
using UnityEngine;

public static partial class Scenes
{
    public static void UI_DollarPurchase()
    {
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographic = true;
        cam.transform.position = new Vector3(0, 0, -10);

        MobagePurchaseUI ui = Add<MobagePurchaseUI>("DollarPurchase");
        ui.currentCrystal = Label(ui.transform, "Crystal");
        ui.currentGold = Label(ui.transform, "Gold");
        ui.backButton = Button(ui.transform, "Back");
        ui.magicCoinRemainPos = Obj("MagicCoinRemain", ui.transform).transform;
        ui.magicCoinRemainPos.position = new Vector3(5, 4, 0);
        for (int i = 1; i <= 4; i++) {
            Calls(Button(ui.transform, "Exchange" + i), ui, "OnTapExchange" + i);
        }
    }
}
