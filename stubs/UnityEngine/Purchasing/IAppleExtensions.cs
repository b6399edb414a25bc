// Stand-in for Unity IAP's IAppleExtensions: Apple store features (deferred purchases, restore, receipts).
using System;

namespace UnityEngine.Purchasing
{
    public interface IAppleExtensions
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        void RestoreTransactions(Action<bool> callback);
        string GetTransactionReceiptForProduct(Product product);
    }
}
