// Stand-in for Unity Purchasing (UnityEngine.Purchasing), as far as the event coin packs use it: a
// store with no payment behind it. It lists the products it is given, priced from the host's
// price list (no price when none is set), and fails every purchase as declined unless the host
// sets paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        public Product WithID(string id)
        {
            Product product;
            return id != null && byId.TryGetValue(id, out product) ? product : null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        /// Host side: the prices the store shows, by product id.
        public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
        /// Host side: purchases go through only while this is set.
        public static bool paid;

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            string price;
            StandardPurchasingModule.prices.TryGetValue(id, out price);
            products.byId[id] = new Product { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { localizedPriceString = price } };
            return this;
        }
    }

    public static class UnityPurchasing
    {
        class Store : IStoreController
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null)
                    listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                else if (!StandardPurchasingModule.paid)
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                else
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new Store { listener = listener, products = builder.products }, null);
        }
    }
}
