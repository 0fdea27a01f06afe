using UnityEngine;

/// <summary>
/// A message with an OK button and a close button: OK calls back with true, close with false, and
/// either closes the box. Boxes spawned without Show call back through callback the same way.
/// </summary>
public class CommonMsgBox : MonoBehaviour
{
    public LocalLabel messageLabel;
    public LocalLabel okLabel;
    public UIButton okButton;
    public UIButton closeButton;
    public MessageBoxCallback callback;

    void Awake()
    {
        okButton.SetValueChangedDelegate(delegate(IUIObject o) { Close(true); });
        if (closeButton != null) {
            closeButton.SetValueChangedDelegate(delegate(IUIObject o) { Close(false); });
        }
    }

    public virtual void Show(string msgText, string okText, MessageBoxCallback cb)
    {
        messageLabel.SetKey(msgText);
        okLabel.SetKey(okText);
        callback = cb;
    }

    protected virtual void Close(bool ok)
    {
        if (callback != null) {
            callback(ok);
        }
        Destroy(gameObject);
    }
}
