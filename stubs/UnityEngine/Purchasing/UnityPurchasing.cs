// Stand-in for Unity IAP's UnityPurchasing: starts the store and answers the listener next frame.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.StandIn;
using UnityEngine.StandIn;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        private static List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();
        private static bool hooked;

        /// <summary>
        /// Next frame: OnInitialized with the builder's products (OnInitializeFailed when it has none).
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController controller = new StoreController(listener, builder);
            NextFrame(listener, () =>
            {
                if (builder.products.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                listener.OnInitialized(controller, controller);
            });
        }

        /// <summary>
        /// Runs the answer in the first Player.Updating of a later frame, unless the listener was destroyed.
        /// </summary>
        internal static void NextFrame(object listener, Action answer)
        {
            if (!hooked)
            {
                hooked = true;
                Player.Updating += Answer;
            }
            answers.Add(new KeyValuePair<int, Action>(Time.frameCount, () =>
            {
                Object unityObject = listener as Object;
                if (ReferenceEquals(unityObject, null) || unityObject != null)
                {
                    answer();
                }
            }));
        }

        private static void Answer()
        {
            List<KeyValuePair<int, Action>> due = answers.FindAll(a => a.Key != Time.frameCount);
            answers.RemoveAll(a => a.Key != Time.frameCount);
            foreach (KeyValuePair<int, Action> a in due)
            {
                a.Value();
            }
        }

        /// <summary>
        /// The controller and extensions of one initialized store.
        /// </summary>
        private class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;
            private readonly string storeName;

            public ProductCollection products { get; private set; }

            public StoreController(IStoreListener listener, ConfigurationBuilder builder)
            {
                this.listener = listener;
                storeName = builder.module.storeName;
                products = new ProductCollection(builder.products);
            }

            public void InitiatePurchase(string productId)
            {
                InitiatePurchase(productId, null);
            }

            /// <summary>
            /// Next frame, Store.Current decides: paid goes to ProcessPurchase, unpaid to OnPurchaseFailed.
            /// </summary>
            public void InitiatePurchase(string productId, string payload)
            {
                Product product = products.WithID(productId);
                if (product == null)
                {
                    Debug.LogError("UnityPurchasing: unknown product " + productId);
                    return;
                }
                Debug.Log("UnityPurchasing: buying " + productId + " from " + storeName + ", payload " + payload);
                NextFrame(listener, () =>
                {
                    product.receipt = Store.Current.Receipt(storeName, product, payload);
                    if (Store.Current.IsPaid(product, payload))
                    {
                        Store.Current.Processed(product, listener.ProcessPurchase(new PurchaseEventArgs(product)));
                    }
                    else
                    {
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    }
                });
            }

            public T GetExtension<T>()
            {
                return this is T ? (T)(object)this : default(T);
            }

            /// <summary>
            /// This store never defers a purchase, so the callback is never called.
            /// </summary>
            public void RegisterPurchaseDeferredListener(Action<Product> callback)
            {
            }

            /// <summary>
            /// Nothing was ever paid, so nothing is restored: next frame the callback gets true and no
            /// purchase is delivered.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("UnityPurchasing: restore, nothing to restore");
                NextFrame(listener, () => callback(true));
            }

            /// <summary>
            /// Apple receipts are empty here.
            /// </summary>
            public string GetTransactionReceiptForProduct(Product product)
            {
                return "";
            }
        }
    }
}
