using System;
using Firebase.Analytics;
using UnityEngine.Purchasing;

/// <summary>
/// The store: lists the game's products when it wakes, gives their prices and buys them.
/// </summary>
public class InAppManager : Singleton<InAppManager>, IStoreListener
{
    public string[] skus = new string[] { "ecoin199", "ecoin499", "ecoin999", "ecoin1999", "ecoin4999" };

    IStoreController controller;
    Action<PurchaseCallBack> purchaseCallback;
    IapStatus purchaseStatus;

    protected override void Awake()
    {
        base.Awake();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string sku in skus)
        {
            builder.AddProduct(sku, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The store's price text, or null while the store has no price for the product.
    /// </summary>
    public string GetPrice(string sku)
    {
        Product product = controller == null ? null : controller.products.WithID(sku);
        return product == null ? null : product.metadata.localizedPriceString;
    }

    public void PurchaseProduct(string sku, int amount, IapStatus status, Action<PurchaseCallBack> callback, bool isSaleX2)
    {
        purchaseCallback = callback;
        purchaseStatus = status;
        if (controller == null)
        {
            Finish(new PurchaseCallBack());
            return;
        }
        controller.InitiatePurchase(sku);
    }

    void Finish(PurchaseCallBack result)
    {
        Action<PurchaseCallBack> callback = purchaseCallback;
        purchaseCallback = null;
        if (callback != null)
        {
            callback(result);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        controller = null;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        FirebaseAnalytics.LogEvent("iap_" + purchaseStatus, new Parameter("sku", e.purchasedProduct.definition.id));
        Finish(new PurchaseCallBack { success = true });
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Finish(new PurchaseCallBack { cancel = reason == PurchaseFailureReason.UserCancelled });
    }
}
