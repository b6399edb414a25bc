// Stand-in for Unity IAP's IStoreController: the products and starting a purchase.
namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void InitiatePurchase(string productId, string payload);
    }
}
