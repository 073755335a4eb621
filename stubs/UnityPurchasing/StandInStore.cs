// Stand-in for the app store behind Unity IAP (not Unity API): answers on the next frame, declines every
// payment, and takes a payment only for the one purchase after a test's own MarkNextPurchasePaid call.
using System;

namespace UnityEngine.Purchasing
{
    public static class StandInStore
    {
        // The store the stand-in plays: product ids are looked up under this name.
        public const string Name = GooglePlay.Name;

        static bool nextPurchasePaid;
        static int transactions;

        static StandInStore()
        {
            StandIn.Resetting += () =>
            {
                nextPurchasePaid = false;
                transactions = 0;
            };
        }

        // Test-only: the next InitiatePurchase is paid and goes through ProcessPurchase.
        public static void MarkNextPurchasePaid()
        {
            nextPurchasePaid = true;
        }

        internal class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;

            public ProductCollection products { get; private set; }

            public Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                bool paid = nextPurchasePaid && product != null;
                if (paid)
                {
                    nextPurchasePaid = false;
                }
                StandIn.NextFrame(() =>
                {
                    if (product == null)
                    {
                        listener.OnPurchaseFailed(new Product(new ProductDefinition(productId, productId)), PurchaseFailureReason.ProductUnavailable);
                    }
                    else if (paid)
                    {
                        transactions++;
                        product.receipt = "{\"Store\":\"" + Name + "\",\"TransactionID\":\"standin-" + transactions + "\",\"Payload\":\"\"}";
                        listener.ProcessPurchase(new PurchaseEventArgs(product));
                    }
                    else
                    {
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    }
                });
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return this is T extension ? extension : default(T);
            }

            // Nothing was ever bought in this store, so there is nothing to restore.
            public void RestoreTransactions(Action<bool> callback)
            {
                StandIn.NextFrame(() => callback(true));
            }
        }
    }
}
