// Stand-in for the Mobage SDK's bank (BankInventory, BankDebit): a billing stand-in that takes no
// payment. A transaction is refused (Failure) unless a test's own code sets testPaid.
namespace Mobage
{
    public class ItemData
    {
        public string id;
    }

    public class Transaction
    {
        public ItemData item;
        public int quantity;
        public string comment;
        public string state;
    }

    public delegate void ItemDataCallback(SimpleAPIStatus status, Error error, ItemData item);
    public delegate void CancelableTransactionCallback(CancelableAPIStatus status, Error error, Transaction transaction);
    public delegate void SimpleTransactionCallback(SimpleAPIStatus status, Error error, Transaction transaction);

    public static class BankInventory
    {
        public static void getItemForId(string itemId, ItemDataCallback callback)
        {
            // Any id gets success at once, with an item that holds just that id; the SDK looks the
            // item up and fills in its details.
            ItemData item = new ItemData();
            item.id = itemId;
            callback(SimpleAPIStatus.Success, null, item);
        }
    }

    public static class BankDebit
    {
        // For tests only: makes the bank answer as paid. No setting or command sets it.
        public static bool testPaid;

        public static void createTransactionForItem(ItemData item, int quantity, string comment, CancelableTransactionCallback callback)
        {
            if(!testPaid)
            {
                callback(CancelableAPIStatus.Failure, new Error("No payment was made."), null);
                return;
            }
            Transaction transaction = new Transaction();
            transaction.item = item;
            transaction.quantity = quantity;
            transaction.comment = comment;
            transaction.state = "new";
            callback(CancelableAPIStatus.Success, null, transaction);
        }

        public static void openTransaction(Transaction transaction, SimpleTransactionCallback callback)
        {
            Step(transaction, "new", "opened", callback);
        }

        public static void closeTransaction(Transaction transaction, SimpleTransactionCallback callback)
        {
            Step(transaction, "opened", "closed", callback);
        }

        static void Step(Transaction transaction, string from, string to, SimpleTransactionCallback callback)
        {
            if(!testPaid || transaction.state != from)
            {
                callback(SimpleAPIStatus.Failure, new Error("The transaction is not " + from + "."), transaction);
                return;
            }
            transaction.state = to;
            callback(SimpleAPIStatus.Success, null, transaction);
        }
    }
}
