/*
 * Shows a two-button message and reports which button closed it. Show sets the three texts and the
 * callback. Any of the three buttons then calls the callback once and destroys the box.
 */
using UnityEngine;

/// <summary>
/// A message with two buttons: the callback gets 1 or 2 after the button's order, 0 for close.
/// </summary>
public class CommonMsgBox2 : MonoBehaviour
{
    public LocalLabel messageLabel;
    public LocalLabel button1Label;
    public LocalLabel button2Label;
    public UIButton button1;
    public UIButton button2;
    public UIButton closeButton;

    MessageBoxCallback2 m_Callback;

    void Awake()
    {
        button1.SetValueChangedDelegate(delegate(IUIObject o) { Close(1); });
        button2.SetValueChangedDelegate(delegate(IUIObject o) { Close(2); });
        closeButton.SetValueChangedDelegate(delegate(IUIObject o) { Close(0); });
    }

    public virtual void Show(string msgText, string btn1Text, string btn2Text, MessageBoxCallback2 cb)
    {
        messageLabel.SetKey(msgText);
        button1Label.SetKey(btn1Text);
        button2Label.SetKey(btn2Text);
        m_Callback = cb;
    }

    void Close(int result)
    {
        // If Show was never called, the callback is null, and a button still closes the box.
        if (m_Callback != null) {
            m_Callback(result);
        }
        // The callback runs before the box is destroyed, so it can still read the box's labels.
        Destroy(gameObject);
    }
}
