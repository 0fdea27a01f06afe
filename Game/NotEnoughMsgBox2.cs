/// <summary>
/// A two-button box that also shows an icon state and a count. Set iconType and count before
/// calling Show, because Show reads them.
/// </summary>
public class NotEnoughMsgBox2 : CommonMsgBox2
{
    public SpriteText countLabel;
    public UIStateToggleBtn icon;
    public string iconType;
    public int count;

    public override void Show(string msgText, string btn1Text, string btn2Text, MessageBoxCallback2 cb)
    {
        base.Show(msgText, btn1Text, btn2Text, cb);
        icon.SetToggleState(iconType);
        countLabel.Text = count.ToString();
    }
}
