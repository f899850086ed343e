using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the game's products through the store and grants what a paid purchase buys. Until the
/// store has started no price is known and every purchase fails.
/// </summary>
public class InAppManager : Singleton<InAppManager>, IStoreListener
{
    public string[] consumableSkus = new string[0];
    public string[] subscriptionSkus = new string[0];

    /// <summary>
    /// Crystals of the shop packs 107 to 112, at index pack - 107.
    /// </summary>
    int[] crystalPacks = { 400, 120, 50, 20, 800, 6 };

    IStoreController controller;
    IExtensionProvider extensions;
    int buyingValue;
    IapStatus buyingStatus;
    Action<PurchaseCallBack> onBought;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string sku in consumableSkus)
            builder.AddProduct(sku, ProductType.Consumable);
        foreach (string sku in subscriptionSkus)
            builder.AddProduct(sku, ProductType.Subscription);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP init failed: " + error);
    }

    /// <summary>
    /// The store's price text, or null while the store does not sell the product.
    /// </summary>
    public string GetPrice(string sku)
    {
        Product product = controller == null ? null : controller.products.WithID(sku);
        if (product == null || !product.availableToPurchase)
            return null;
        return product.metadata.localizedPriceString;
    }

    /// <summary>
    /// value names what is bought: the gold or the crystal pack (106 to 112) of the shop, the best
    /// sale type, the subscription or the PvP pack (from 1).
    /// </summary>
    public void PurchaseProduct(string sku, int value, IapStatus status, Action<PurchaseCallBack> callback, bool isSaleX2 = false)
    {
        Product product = controller == null ? null : controller.products.WithID(sku);
        if (product == null)
        {
            callback(new PurchaseCallBack());
            return;
        }
        buyingValue = value;
        buyingStatus = status;
        onBought = callback;
        controller.InitiatePurchase(product);
    }

    public void RestorePurchases()
    {
        if (extensions != null)
            extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("Restore purchases: " + result));
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Grant(e.purchasedProduct.definition.id);
        PlayerPrefs.SetInt("CountInapp", PlayerPrefs.GetInt("CountInapp", 0) + 1);
        Finish(new PurchaseCallBack { success = true });
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Finish(new PurchaseCallBack { cancel = reason == PurchaseFailureReason.UserCancelled });
    }

    void Finish(PurchaseCallBack result)
    {
        Action<PurchaseCallBack> callback = onBought;
        onBought = null;
        if (callback != null)
            callback(result);
    }

    /// <summary>
    /// A doubled product ("x2" in its id) grants twice the pack. Cards and event coins are granted
    /// by the caller.
    /// </summary>
    void Grant(string sku)
    {
        int times = sku.Contains("x2") ? 2 : 1;
        switch (buyingStatus)
        {
            case IapStatus.BuyItem:
                if (buyingValue >= 1000)
                {
                    Singleton<GoldInapp>.Instance.UpdateGold(buyingValue * times, CollectGold.Iap);
                }
                else if (buyingValue == 106)
                {
                    PlayerPrefs.SetInt("RemoveAdsNew", 1);
                }
                else if (buyingValue >= 107 && buyingValue <= 112)
                {
                    int crystal = buyingValue == 112 && ItemManager.firstCrystalPrice == 3 ? 10 : crystalPacks[buyingValue - 107];
                    Singleton<GoldInapp>.Instance.UpdateCrystal(crystal * times, CollectCrystal.Iap);
                }
                break;
            case IapStatus.BestSale:
                GrantBestSale();
                break;
            case IapStatus.Subscription:
                ClientSubscriptionManager.Instance.GetSubscription((SubscriptionState)buyingValue);
                break;
            case IapStatus.PVPSale:
                PlayerPrefs.SetInt("PvPMatchX2", PlayerPrefs.GetInt("PvPMatchX2", 0) + UIPVPSale.Instance.numMatch[buyingValue - 1]);
                break;
        }
    }

    /// <summary>
    /// The best-sale crystal packs (types 1 and 7 to 10), the drone ticket pack (type 3) and the
    /// epic chest pack (type 5).
    /// </summary>
    void GrantBestSale()
    {
        switch (buyingValue)
        {
            case 1:
                Singleton<GoldInapp>.Instance.UpdateCrystal(400, CollectCrystal.Iap);
                break;
            case 7:
                Singleton<GoldInapp>.Instance.UpdateCrystal(160, CollectCrystal.Iap);
                break;
            case 8:
                Singleton<GoldInapp>.Instance.UpdateCrystal(70, CollectCrystal.Iap);
                break;
            case 9:
                Singleton<GoldInapp>.Instance.UpdateCrystal(800, CollectCrystal.Iap);
                break;
            case 10:
                Singleton<GoldInapp>.Instance.UpdateCrystal(600, CollectCrystal.Iap);
                break;
            case 3:
                Singleton<ItemManager>.Instance.SetTicketMiniship(20);
                break;
            case 5:
                Singleton<ItemManager>.Instance.AddEpicChest(20);
                break;
        }
    }
}
