using UnityEngine;

/// <summary>
/// The gifts the server keeps for the player, a line each: what, how many and since when; the box
/// receives each gift it lists.
/// </summary>
public class PlayerGiftsMsgBox : MonoBehaviour
{
    public PlayerGift[] gifts;
    public SpriteText listLabel;
    public UIButton closeButton;

    void Start()
    {
        closeButton.SetValueChangedDelegate(OnTapClose);
        Language language = GO.Get<Language>();
        string text = string.Empty;
        foreach (PlayerGift gift in gifts) {
            text += language.Get(gift.GetTypeNameKey()) + " x" + gift.count + "  " + gift.createDate + "\n";
            Receive(gift);
        }
        listLabel.Text = text.TrimEnd();
    }

    /// <summary>
    /// Once the server gives the gift up, its gold, crystals or levels go to the local player, saved.
    /// </summary>
    void Receive(PlayerGift gift)
    {
        PlayerManager pm = GO.Get<PlayerManager>();
        PlayerNetwork.ReceivePlayerGift(pm.localPlayer.magicCode, gift.id, delegate(bool success, int errCode) {
            if (success) {
                switch (gift.type) {
                    case PlayerGift.Type.Gold: pm.localPlayer.gold += gift.count; break;
                    case PlayerGift.Type.Crystal: pm.localPlayer.crystal += gift.count; break;
                    case PlayerGift.Type.Level: pm.localPlayer.level += gift.count; pm.levelUpNotif = true; break;
                }
                pm.SavePlayerData();
                GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
            }
        });
    }

    void OnTapClose(IUIObject uo)
    {
        Destroy(gameObject);
    }
}
