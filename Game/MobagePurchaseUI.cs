/*
 * Shows the player's crystal and gold totals and places the social service's balance button over a
 * marked spot. It also buys fixed products by index. Start caches the player manager and fills the
 * labels. While the screen is enabled, player-info update events refresh both the labels and the
 * balance button. Each exchange handler buys one fixed table entry, and only when the network is
 * reachable. Going home loads the home scene and hides the balance button.
 */
using UnityEngine;
using Mobage;

public class MobagePurchaseUI : MonoBehaviour
{
    /// <summary>
    /// Order matters here: OnTapExchange1 to OnTapExchange4 buy indices 0 to 3.
    /// </summary>
    public static readonly ProductInfo[] kProducts = new ProductInfo[]
    {
        new ProductInfo() {
            type = ProductType.Crystal, count = 10, productId = "com.quatanex.wow.mb.c10"
        }, new ProductInfo() {
            type = ProductType.Crystal, count = 200, productId = "com.quatanex.wow.mb.c200"
        }, new ProductInfo() {
            type = ProductType.Gold, count = 3000, productId = "com.quatanex.wow.mb.g3000"
        }, new ProductInfo() {
            type = ProductType.Gold, count = 60000, productId = "com.quatanex.wow.mb.g60000"
        }
    };
    
    public SpriteText currentCrystal;
    public SpriteText currentGold;
    public UIButton backButton;

    public Transform magicCoinRemainPos;

	// Use this for initialization
	void Start()
	{
        // This must be set before UpdateUI runs, because UpdateUI reads localPlayer through it.
        m_PlayerMgr = GO.Get<PlayerManager>();
        backButton.SetValueChangedDelegate(OnBackHome);
		UpdateUI();

	}

	void OnBackHome(IUIObject uo)
	{
		LoadingThread.LoadLevelSync(GameScene.kHome);
		
		SocialService.hideBalanceButton();
	}

    void OnEnable()
    {
        GameEventMgr.RegisterHandler(OnEvent);
    }
    void OnDisable()
    {
        GameEventMgr.RemoveHandler(OnEvent);
    }

	PlayerManager m_PlayerMgr;
	
	bool OnEvent(GameEvent evt)
	{
		if(evt.type == GameEventType.GUI_PLAYER_INFO_UPDATE)
		{
			UpdateUI();	
		}
		// Returns true for every event, whatever its type.
		return true;
	}
	
	void UpdateUI()
	{
		currentCrystal.Text = Utility.NumberToString(m_PlayerMgr.localPlayer.crystal);
        currentGold.Text = Utility.NumberToString(m_PlayerMgr.localPlayer.gold);

        UpdateBalance();
	}

    void OnTapExchange1()
    {
        BuyItem(0);
    }
    void OnTapExchange2()
    {
        BuyItem(1);
    }
    void OnTapExchange3()
    {
        BuyItem(2);
    }
    void OnTapExchange4()
    {
        BuyItem(3);
    }

    void UpdateBalance()
    {
        Vector3 posScreen = Camera.main.WorldToScreenPoint(magicCoinRemainPos.position);
        // Height is 6% of screen height divided by the plugin scale, and width is three times
        // that. For example, 1136 px at scale 2 gives ceil(34.08) = 35 high and 105 wide.
        int height = Mathf.CeilToInt(Screen.height * 0.06f / WWPlugin.scaleFactor);
        int width = height * 3;
        
        int x = Mathf.FloorToInt(posScreen.x / WWPlugin.scaleFactor);
        // Screen y is flipped so that y counts down from the top edge, in the same scaled units.
        int y = Mathf.FloorToInt((Screen.height - posScreen.y) / WWPlugin.scaleFactor);

        SocialService.showBalanceButton(x, y, width, height, (SimpleAPIStatus status, Error error)=>{});
    }

    void BuyItem(int item)
    {
        Purchase purchase = GO.Get<Purchase>();

        if (PlayerNetwork.CheckNetworkReachable())
        {
            purchase.Buy(kProducts[item]);
        }
        else
        {
            GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NETWORK_DISCONNECT", "LOC_MSG_OK");
        }
    }
}
