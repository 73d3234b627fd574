// Stand-in for the Unity IAP (billing) package: a local store where only ApprovePurchase ever pays for anything.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() => instance;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private static Store store;
        // Non-consumables paid for, in the order approved: what a restore gives back.
        private static readonly List<string> ownedNonConsumables = new List<string>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            store = new Store(listener, new ProductCollection(builder.definitions));
            listener.OnInitialized(store, store);
        }

        // The only way a purchase is ever paid: a test's own call approves it by product id (the host
        // cannot, and must not: its buttons call no statics).
        // False if the store is not initialized or does not sell that product.
        public static bool ApprovePurchase(string productId)
        {
            Product product = store == null ? null : store.products.WithID(productId);
            if (product == null)
            {
                Debug.Log("Store: cannot approve '" + productId + "': " + (store == null ? "not initialized" : "no such product"));
                return false;
            }
            if (product.definition.type == ProductType.NonConsumable && !ownedNonConsumables.Contains(productId))
            {
                ownedNonConsumables.Add(productId);
            }
            store.Deliver(product);
            return true;
        }

        // Forgets the initialized store and every approved purchase (for tests that start afresh).
        public static void ResetStore()
        {
            store = null;
            ownedNonConsumables.Clear();
        }

        // The controller, its extension provider and its Apple extension in one.
        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products) => (this.listener, this.products) = (listener, products);

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("Store: purchase of '" + product.definition.id + "' not paid (" + PurchaseFailureReason.PaymentDeclined + ")");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public void Deliver(Product product)
            {
                Debug.Log("Store: purchase of '" + product.definition.id + "' paid");
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }

            public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default(T);

            public void RestoreTransactions(Action<bool> callback)
            {
                foreach (string id in ownedNonConsumables.ToArray())
                {
                    Product product = products.WithID(id);
                    if (product != null)
                    {
                        Deliver(product);
                    }
                }
                callback?.Invoke(true);
            }
        }
    }
}
