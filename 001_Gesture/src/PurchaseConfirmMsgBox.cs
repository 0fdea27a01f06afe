public class PurchaseConfirmMsgBox : CommonMsgBox
{
    public Item.Currency currency;
    public int count;
}
