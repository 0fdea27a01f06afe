using UnityEngine;

/// <summary>
/// Registration with the game server: OK sends the local player under the typed name and closes
/// once a magic code comes back, showing it in the showMcUI box, or shows the network error.
/// </summary>
public class RegisterPlayerUI : MonoBehaviour
{
    public SysInputField nameField;
    public UIButton okButton;
    public GameObject showMcUI;

    void Start()
    {
        okButton.SetValueChangedDelegate(OnTapOK);
    }

    void OnTapOK(IUIObject uo)
    {
        GO.Get<GlobalUI>().ShowIndicator();
        GameUpdate.CreatePlayerToServer(nameField.text, delegate(string magicCode, int errCode) {
            GO.Get<GlobalUI>().HideIndicator();
            if (string.IsNullOrEmpty(magicCode)) {
                GlobalUI.ShowNetworkError(errCode);
            } else {
                GameObject box = Instantiate(showMcUI) as GameObject;
                box.GetComponent<ShowMagicCodeUI>().magicCodeLb.Text = magicCode;
                Destroy(gameObject);
            }
        });
    }
}
