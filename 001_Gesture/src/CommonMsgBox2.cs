using UnityEngine;

public class CommonMsgBox2 : MonoBehaviour
{
    public void Show(string msgText, string btn1Text, string btn2Text, MessageBoxCallback2 cb)
    {
    }
}
