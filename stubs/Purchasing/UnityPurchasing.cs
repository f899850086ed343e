// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with no payment service. It lists the
// products it is given; a product is on sale once the host gives it a price (FakeStore.SetPrice).
// Every purchase fails as unpaid unless the host's own call sets the store to pay (FakeStore.pays).
// Nothing was bought before the run, so a restore finds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, Subscription }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, UserCancelled, PaymentDeclined }

    public enum InitializationFailureReason { PurchasingUnavailable }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString = string.Empty;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();

        public Product WithID(string id)
        {
            return list.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IPurchasingModule
    {
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new FakeStore(listener);
            foreach (ProductDefinition definition in builder.products)
                store.products.list.Add(new Product { definition = definition });
            FakeStore.current = store;
            listener.OnInitialized(store, store);
        }
    }

    /// The store of the last Initialize. The host prices its products and may set it to pay.
    public class FakeStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public static FakeStore current;

        public bool pays;

        readonly IStoreListener listener;
        readonly ProductCollection collection = new ProductCollection();

        internal FakeStore(IStoreListener listener)
        {
            this.listener = listener;
        }

        public ProductCollection products
        {
            get { return collection; }
        }

        public void SetPrice(string id, string price)
        {
            Product product = collection.WithID(id);
            product.metadata.localizedPriceString = price;
            product.availableToPurchase = true;
        }

        public void InitiatePurchase(Product product)
        {
            if (!product.availableToPurchase)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!pays)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        /// No purchase was ever paid to this store before the run, so there is nothing to restore.
        public void RestoreTransactions(Action<bool> callback)
        {
            callback(true);
        }
    }
}
