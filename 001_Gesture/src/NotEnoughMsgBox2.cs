public class NotEnoughMsgBox2 : CommonMsgBox2
{
    public string iconType;
    public int count;
}
