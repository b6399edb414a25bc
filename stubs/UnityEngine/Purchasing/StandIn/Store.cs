// Stand-in for the app store behind Unity IAP: decides each purchase, writes its receipt and hears how the game took it.
using Newtonsoft.Json;

namespace UnityEngine.Purchasing.StandIn
{
    /// <summary>
    /// The one seam of the purchase stand-in. This store leaves every purchase unpaid; only tests
    /// put another store (a paid one) in Current.
    /// </summary>
    public class Store
    {
        public static Store Current = new Store();

        /// <summary>
        /// Paid or not: this store never takes money.
        /// </summary>
        public virtual bool IsPaid(Product product, string payload)
        {
            return false;
        }

        /// <summary>
        /// {"Store":storeName,"Payload":"{\"json\":..,\"signature\":\"\"}"}, json being
        /// {"productId":..,"payload":..} as text.
        /// </summary>
        public virtual string Receipt(string storeName, Product product, string payload)
        {
            string json = JsonConvert.SerializeObject(new { productId = product.definition.storeSpecificId, payload = payload });
            string inner = JsonConvert.SerializeObject(new { json = json, signature = "" });
            return JsonConvert.SerializeObject(new { Store = storeName, Payload = inner });
        }

        /// <summary>
        /// What ProcessPurchase answered for a paid purchase.
        /// </summary>
        public virtual void Processed(Product product, PurchaseProcessingResult result)
        {
            Debug.Log("Store: " + product.definition.id + " " + result);
        }
    }
}
