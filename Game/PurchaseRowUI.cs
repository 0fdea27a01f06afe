/*
 * Fills one product row with the type icon, count and price text from its info, and tries to buy
 * that product when it is tapped.
 */
using UnityEngine;

public class PurchaseRowUI : MonoBehaviour
{
    public UIButton buyButton;
    public UIStateToggleBtn typeIcon;
    public SpriteText countLabel;
    public SpriteText mcPriceLabel;

    public ProductInfo info { get; set; }
	// Use this for initialization
	void Start()
	{
        buyButton.SetValueChangedDelegate(OnTapBuy);
        // info must be assigned before Start, because the labels read it only here. The toggle
        // state is chosen by the type's name.
        typeIcon.SetToggleState(info.type.ToString());
        countLabel.Text = info.count.ToString();
        mcPriceLabel.Text = info.mc;
	}
	
    void OnTapBuy(IUIObject uo)
    {
        Purchase purchase = GO.Get<Purchase>();

        // A locked purchase is reported before network reachability is checked.
        if (purchase.CanPurchase())
        {
            if (PlayerNetwork.CheckNetworkReachable())
            {
                purchase.Buy(info);
            }
            else
            {
                GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NETWORK_DISCONNECT", "LOC_MSG_OK");
            }
        }
        else
        {
            GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_PURCHASE_LOCKED", "LOC_MSG_OK");
        }
    }
}
