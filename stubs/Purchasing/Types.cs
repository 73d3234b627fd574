// Stand-in for the Unity IAP (billing) package: products, purchase results and the listener/store interfaces.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    /// <summary>
    /// Only Complete exists here; Unity IAP also has Pending, for purchases confirmed later.
    /// </summary>
    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PaymentDeclined }

    // Initialization never fails here, so no reason is ever given; the listener still names the type.
    public enum InitializationFailureReason { }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) => (this.id, this.type) = (id, type);

        public string id { get; }
        public ProductType type { get; }
        // This store sells each product under its own id.
        public string storeSpecificId => id;
    }

    public class Product
    {
        internal Product(ProductDefinition definition) => this.definition = definition;

        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true here; in Unity IAP it comes from the product data the store returns.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        private readonly List<Product> all;

        internal ProductCollection(List<ProductDefinition> definitions) => all = definitions.ConvertAll(d => new Product(d));

        public Product WithID(string id) => all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;

        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }
}
