/*
 * Shows modal popups by cloning a prefab assigned in the inspector, getting its box component,
 * setting any extra fields and then calling Show with localization keys and an optional callback.
 * Other code reaches the single instance through GO.Get<GlobalUI>(), as the static
 * ShowNetworkError does. ShowIndicator and HideIndicator work as a pair: each step that shows the
 * native indicator or locks touch and UIManager input is undone by the matching step in
 * HideIndicator.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalUI : MonoBehaviour {

    public Font defaultFont;
	public Material transparentMat;

    public GameObject loadingIndicator;

    public GameObject levelUpObj;
    public GameObject commonMsgBox;
    public GameObject commonMsgBox2;
    public GameObject commonMsgBoxWithoutClose;
    public GameObject purchaseConfirmMsgBox;
    public GameObject notEnoughMsgBox;
    public GameObject notEnoughMsgBox2;
    public GameObject rewardMsgBox;
    public GameObject helpMsgBox;

	// handler
	static MessageBoxCallback fc = null;
	static MessageBoxCallback fd = null;
	
    public GlobalUI() { }
    /// <summary>
    /// Only a true answer acts, by loading the purchase scene synchronously; a false answer does
    /// nothing here.
    /// </summary>
    public void ShowMoneyNotEnough(string msgText)
    {
        this.ShowMsgBox(msgText, "LOC_MSG_PURCHASE", delegate(bool ok)
        {
            if (ok)
            {
                LoadingThread.LoadLevelSync(GameScene.kPurchase);
            }
        });
    }

    public void ShowMsgBox(string msgText, string okText = "LOC_MSG_OK", MessageBoxCallback cb = null) {
        GameObject go = Instantiate(commonMsgBox) as GameObject;
        var msgbox = go.GetComponent<CommonMsgBox>();
        msgbox.Show(msgText, okText, cb);
    }

    public void ShowMsgBox2(string msgTxt, string btn1Txt, string btn2Txt, MessageBoxCallback2 cb) {
        GameObject go = Instantiate(commonMsgBox2) as GameObject;
        var msgbox = go.GetComponent<CommonMsgBox2>();
        msgbox.Show(msgTxt, btn1Txt, btn2Txt, cb);
    }

    /// <summary>
    /// The help prefab is read through the CommonMsgBox component, but Show is never called; only
    /// the label key is set, which localizes it through LocalLabel.SetKey.
    /// </summary>
    public void ShowHelpMsgBox(string msgTxt) {
        GameObject go = Instantiate(helpMsgBox) as GameObject;
        CommonMsgBox msgbox = go.GetComponent<CommonMsgBox>();
        msgbox.messageLabel.SetKey(msgTxt);
    }

    public void ShowMsgBoxWithoutClose(string msgText, string okText = "LOC_MSG_OK", MessageBoxCallback cb = null, bool destroyWhenClose = false) {
        GameObject go = Instantiate(commonMsgBoxWithoutClose) as GameObject;
        var msgbox = go.GetComponent<CommonMsgBoxWithoutClose>();
        // Set before Show so the box already has the flag when it opens.
        msgbox.destroyWhenClose = destroyWhenClose;
        msgbox.Show(msgText, okText, cb);
    }

    public void ShowPurchaseConfirmMsgBox(Item.Currency cur, int count, string msgText, string okText = "LOC_MSG_OK", MessageBoxCallback cb = null) {
        GameObject go = Instantiate(purchaseConfirmMsgBox) as GameObject;
        var msgbox = go.GetComponent<PurchaseConfirmMsgBox>();
        // Currency and count go on the box before Show, as in the other box methods that take
        // extra data.
        msgbox.currency = cur;
        msgbox.count = count;
        msgbox.Show(msgText, okText, cb);
    }

    public void ShowNotEnoughMsgBox(string type, int count, string msgText, string okText, MessageBoxCallback cb) {
        GameObject go = Instantiate(notEnoughMsgBox) as GameObject;
        var msgbox = go.GetComponent<NotEnoughMsgBox>();
        msgbox.iconType = type;
        msgbox.count = count;
        msgbox.Show(msgText, okText, cb);
    }

    public void ShowNotEnoughMsgBox2(string type, int count, string msgText, string btn1Txt, string btn2Txt, MessageBoxCallback2 cb) {
        GameObject go = Instantiate(notEnoughMsgBox2) as GameObject;
        var msgbox = go.GetComponent<NotEnoughMsgBox2>();
        msgbox.iconType = type;
        msgbox.count = count;
        msgbox.Show(msgText, btn1Txt, btn2Txt, cb);
    }

    public void ShowRewardMsgBox(string msgText, List<RewardItem> rewards, bool delayAnim = false, MessageBoxCallback cb = null) {
        GameObject go = Instantiate(rewardMsgBox) as GameObject;
        RewardMsgBox msgbox = go.GetComponent<RewardMsgBox>();
        msgbox.rewards = rewards;
        // The OK text is always LOC_MSG_OK; the rewards list must already be set when Show runs.
        msgbox.Show(msgText, "LOC_MSG_OK", cb);
        // The tween event picks the entry animation: Move_In_Delay when delayAnim is true,
        // otherwise Move_In.
        if (delayAnim)
        {
            Utility.FireTweenEvent(go, "Move_In_Delay");
        }
        else
        {
            Utility.FireTweenEvent(go, "Move_In");
        }
    }

    public void ShowLevelUp(MessageBoxCallback cb = null) {
        GameObject go = Instantiate(levelUpObj) as GameObject;
        var msgbox = go.GetComponent<LevelUpUI>();
        msgbox.callback = cb;
    }

    /// <summary>
    /// Unlike ShowLevelUp, no callback is attached. LevelUpUI.Start clears levelUpNotif, so later
    /// checks create nothing until the flag is set again.
    /// </summary>
    public void CheckLevelUp() {
        var player = GO.Get<PlayerManager>();
        if (player.levelUpNotif)
            Instantiate(levelUpObj);
    }

    public static void ShowNetworkError(int errCode) {
        // Error code 1001 is handled the same as ERR_CLIENT_NEED_UPDATE; every other code gets the
        // generic network error box.
        if ((errCode == PlayerNetwork.ERR_CLIENT_NEED_UPDATE) || (errCode == 1001)) {
            GO.Get<GlobalUI>().ShowMsgBoxWithoutClose("LOC_MSG_VERSION_LOW", "LOC_MSG_BUTTON_DOWNLOAD_NOW",
            delegate (bool ok) {
                Application.OpenURL(GameInfo.kAppStoreUrl);
            }, false);
            
            GameUpdate.updatePrompt = true;
        }
        else {
            GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NETWORK_ERROR", "LOC_MSG_OK");
        }
    }

	public void ShowIndicator(string msg = "")
	{
		NativeIndicator.Show(msg);
		Touchable.LockAll();
		
		if(UIManager.Exists())
		{
			UIManager.instance.LockInput();
		}
	}
	
	public void HideIndicator()
	{
		NativeIndicator.Hide();
		Touchable.UnlockAll();
		
		if(UIManager.Exists())
		{
			UIManager.instance.UnlockInput();
		}
	}
}
