/// <summary>
/// A message box with only its OK button; it stays on screen after the tap unless destroyWhenClose.
/// </summary>
public class CommonMsgBoxWithoutClose : CommonMsgBox
{
    public bool destroyWhenClose;

    protected override void Close(bool ok)
    {
        if (callback != null) {
            callback(ok);
        }
        if (destroyWhenClose) {
            Destroy(gameObject);
        }
    }
}
