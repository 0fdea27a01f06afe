/// <summary>
/// A box asking to pay: the icon shows iconType and the count label the price.
/// </summary>
public class NotEnoughMsgBox : CommonMsgBox
{
    public LocalLabel messageLabel2;
    public SpriteText countLabel;
    public UIStateToggleBtn icon;
    public string iconType;
    public int count;

    public override void Show(string msgText, string okText, MessageBoxCallback cb)
    {
        base.Show(msgText, okText, cb);
        icon.SetToggleState(iconType);
        countLabel.Text = count.ToString();
    }
}
