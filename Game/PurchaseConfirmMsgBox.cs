/// <summary>
/// A box confirming a price: the icon shows the currency and the count label the amount.
/// </summary>
public class PurchaseConfirmMsgBox : CommonMsgBox
{
    public SpriteText countLabel;
    public UIStateToggleBtn icon;
    public Item.Currency currency;
    public int count;

    public override void Show(string msgText, string okText, MessageBoxCallback cb)
    {
        base.Show(msgText, okText, cb);
        icon.SetToggleState(currency.ToString());
        countLabel.Text = count.ToString();
    }
}
