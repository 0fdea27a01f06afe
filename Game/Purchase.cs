using UnityEngine;
using System.Runtime.InteropServices;

#if UNITY_IOS
public class ProductInfo
{
    public ProductType type;
    public int count;
    public string productId;
    public string rmb;
    public string dollar;
    public string mc;
}

public class Purchase : MonoBehaviour
{
    public GameObject purchaseSuccess;
    public GameObject purchaseFailed;

    private ProductInfo m_PurchasingProduct = null;

    [DllImport("__Internal")]
    private static extern int IAPAvailable();

    [DllImport("__Internal")]
    private static extern int IAPQuery(string productId);

    [DllImport("__Internal")]
	private static extern void IAPPurchaseCallback(string goName, string methodName);

    [DllImport("__Internal")]
    private static extern void IAPPurchase(string productId);

    private void Start()
    {
    }

    public bool CanPurchase()
    {
        return true;
    }

    public void Buy(ProductInfo info)
    {
        m_PurchasingProduct = info;
        UIManager.instance.LockInput();

        Mobage.BankInventory.getItemForId(info.productId, delegate(Mobage.SimpleAPIStatus status, Mobage.Error error, Mobage.ItemData itemData)
        {
            if (status == Mobage.SimpleAPIStatus.Success)
            {
                CreateTransaction(itemData);
            }
            else
            {
                PurchaseFailed("getItemForId failed: " + error.description);
            }
        });
    }

    private void CreateTransaction(Mobage.ItemData itemData)
    {
        Mobage.BankDebit.createTransactionForItem(itemData, 1, "Quatanex", delegate(Mobage.CancelableAPIStatus status, Mobage.Error error, Mobage.Transaction transaction)
        {
            switch (status)
            {
                case Mobage.CancelableAPIStatus.Failure:
                    PurchaseFailed(error.description);
                    break;
                case Mobage.CancelableAPIStatus.Canceled:
                    PurchaseFailed("Transaction was canceled by user.");
                    break;
                case Mobage.CancelableAPIStatus.Success:
                    OpenTransaction(transaction);
                    break;
            }
        });
    }

    private void OpenTransaction(Mobage.Transaction transaction)
    {
        Mobage.BankDebit.openTransaction(transaction, delegate(Mobage.SimpleAPIStatus status, Mobage.Error error, Mobage.Transaction t)
        {
            if (status == Mobage.SimpleAPIStatus.Success)
            {
                CloseTransaction(t);
            }
            else
            {
                PurchaseFailed(error.description);
            }
        });
    }

    private void CloseTransaction(Mobage.Transaction transaction)
    {
        Mobage.BankDebit.closeTransaction(transaction, delegate(Mobage.SimpleAPIStatus status, Mobage.Error error, Mobage.Transaction t)
        {
            if (status == Mobage.SimpleAPIStatus.Success)
            {
                DeliverProduct(m_PurchasingProduct);
                m_PurchasingProduct = null;
                UIManager.instance.UnlockInput();
            }
            else
            {
                PurchaseFailed(error.description);
            }
        });
    }

    private void PurchaseFailed(string errMsg)
    {
        m_PurchasingProduct = null;
        Instantiate(purchaseFailed);
        UIManager.instance.UnlockInput();
        Logger.Log("[MB Bank Error]" + errMsg);
    }

    private void DeliverProduct(ProductInfo info)
    {
        System.Collections.Generic.List<RewardItem> items = new System.Collections.Generic.List<RewardItem>();
        RewardItem reward = new RewardItem();

        if (info.type == ProductType.Crystal)
            reward.type = RewardItem.Type.Crystal;
        if (info.type == ProductType.Gold)
            reward.type = RewardItem.Type.Gold;
        reward.count = info.count;

        items.Add(reward);
        Rewards.RewardPlayer(items);
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

        Instantiate(purchaseSuccess);
    }
}
#endif
