public class CommonMsgBoxWithoutClose : CommonMsgBox
{
    public bool destroyWhenClose;
}
