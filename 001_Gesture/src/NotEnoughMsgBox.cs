public class NotEnoughMsgBox : CommonMsgBox
{
    public LocalLabel messageLabel2;
    public SpriteText countLabel;
    public string iconType;
    public int count;
}
