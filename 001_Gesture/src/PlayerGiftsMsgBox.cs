using UnityEngine;

/// <summary>
/// The gifts the server keeps for the player, a line each: what, how many and since when.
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
        }
        listLabel.Text = text.TrimEnd();
    }

    void OnTapClose(IUIObject uo)
    {
        Destroy(gameObject);
    }
}
