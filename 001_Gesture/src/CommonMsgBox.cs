using UnityEngine;

public class CommonMsgBox : MonoBehaviour
{
    public LocalLabel messageLabel;
    public MessageBoxCallback callback;

    public void Show(string msgText, string okText, MessageBoxCallback cb)
    {
    }
}
