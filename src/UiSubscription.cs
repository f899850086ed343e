/*
 * Shows one of three subscription offers, fills in its reward labels and buys it through the
 * in-app store. Show reads a remote-config index and caps it at 2. That index picks both the
 * duration from daySub and the one-time and daily amounts from ClientSubscriptionManager's arrays.
 * The chosen Init method turns on that offer's panel and sets the sku, the static
 * ItemManager.idPackSub and a fallback price. InitIapButton, ClickBuy and ClickClose then read
 * these, so Show must run before them. ItemManager.isSubcriptionShow is raised in Start and
 * cleared on close or destroy.
 */
using System;
using UnityEngine;
using FB_Prirobex;
using UnityEngine.UI;

public class UiSubscription : TordeFen.SingletonPopup<UiSubscription>
{
    public string skuGolden, skuCrystal, skuLegendary;

    public GameObject Golden;

    public GameObject Crystal;

    public GameObject Legendary;

    public Button btnClose;

    public Button btnBuy;

    public Text priceSubscription;


    public Action closeAction;


    /// <summary>
    /// Subscription length in days for each remote-config index: index 0 gives 30, index 1 gives 10
    /// and index 2 gives 7.
    /// </summary>
    int[] daySub = { 30, 10, 7 };
    public Text txtTotalDay1;
    public Text txtTotalDay2;
    public Text txtTotalDay3;

    [Header("Golden")]
    public Text txtOneTimeGold;
    public Text txtDailyGold;
    public Text txtDailyPower;
    public Text txtDailySuper;
    public Text txtTotalGold;
    public Text txtTotalPower;
    public Text txtTotalSuper;

    [Header("Crystal")]
    public Text txtOneTimeCrystal;
    public Text txtDailyCrystal;
    public Text txtDailyBomb;
    public Text txtDailyShield;
    public Text txtTotalCrystal;
    public Text txtTotalBomd;
    public Text txtTotalShield;

    [Header("Legendary")]
    public Text txtOneTimeNormalChest;
    public Text txtOneTimeEpicChest;
    public Text txtDailyNormalChest;
    public Text txtDailyEpicChest;
    public Text txtDailyHeart;
    public Text txtTotalNormalChest;
    public Text txtTotalEpicChest;
    public Text txtTotalHeart;

    /// <summary>
    /// Index from remote config, set in Show, that selects the entry in daySub and in every reward
    /// array the Init methods read.
    /// </summary>
    int subController;

    private void Start()
    {
        // Raised while the popup exists; ClickClose and OnDestroy lower it again.
        ItemManager.isSubcriptionShow = true;
        btnClose.onClick.AddListener(() =>
        {
            ClickClose();
        });
        btnBuy.onClick.AddListener(ClickBuy);
    }

    public void ClickClose()
    {
        ItemManager.isSubcriptionShow = false;
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // Counts closes per pack, keyed by the pack id that the Init method stored during Show.
        int count = ItemManager.Instance.GetCountShowSub(ItemManager.idPackSub) + 1;
        ItemManager.Instance.SetCountShowSub(ItemManager.idPackSub, count);
        // closeAction is passed to Hide as its completion callback.
        Hide(() =>
        {
            if (closeAction != null)
                closeAction();
        });
    }

    /// <summary>
    /// The close callback also runs when the popup is destroyed while still open; a popup already
    /// closed ran it when it was hidden.
    /// </summary>
    private void OnDestroy()
    {
        ItemManager.isSubcriptionShow = false;
        if (closeAction != null && gameObject.activeSelf)
            closeAction();
    }

    /// <summary>
    /// Fallback price label set by the Init methods, shown when the store reports no price for the
    /// current sku.
    /// </summary>
    string priceDefault;
    string sku;
    private void InitIapButton()
    {
        sku = sku;
        // When the store has no price for this sku, the fixed fallback label is shown instead.
        if (InAppManager.Instance.GetPrice(sku) == null)
        {
            priceSubscription.text = priceDefault;
        }
        else
        {
            priceSubscription.text = InAppManager.Instance.GetPrice(sku);
        }
    }

    private void InitGolden()
    {
        txtOneTimeGold.text = ClientSubscriptionManager.Instance.oneTimeGold[subController].ToString("N0");
        txtDailyGold.text = ClientSubscriptionManager.Instance.dailyGold[subController].ToString("N0");
        txtDailyPower.text = "X" + ClientSubscriptionManager.Instance.dailyPower[subController].ToString("N0");
        txtDailySuper.text = "X" + ClientSubscriptionManager.Instance.dailySuper[subController].ToString("N0");
        // The total is the one-time amount plus days times the daily amount. With index 0, a
        // one-time 1000 and a daily 200 give 1000 + 30 × 200 = 7000, which N0 formats with group
        // separators.
        txtTotalGold.text = (ClientSubscriptionManager.Instance.oneTimeGold[subController] + daySub[subController] * ClientSubscriptionManager.Instance.dailyGold[subController]).ToString("N0");
        // Power and super boosts have no one-time part, so their totals are days times the daily
        // count, prefixed with X.
        txtTotalPower.text = "X" + (daySub[subController] * ClientSubscriptionManager.Instance.dailyPower[subController]).ToString("N0");
        txtTotalSuper.text = "X" + (daySub[subController] * ClientSubscriptionManager.Instance.dailySuper[subController]).ToString("N0");
        Golden.SetActive(true);
        sku = skuGolden;
        // This static pack id is read later by ClickClose for the close count and is passed to the
        // purchase in ClickBuy.
        ItemManager.idPackSub = 1;
        priceDefault = "5$";
    }

    private void InitCrystal()
    {
        txtOneTimeCrystal.text = ClientSubscriptionManager.Instance.oneTimeCrystal[subController].ToString("N0");
        txtDailyCrystal.text = ClientSubscriptionManager.Instance.dailyCrystal[subController].ToString("N0");
        txtDailyBomb.text = "X" + ClientSubscriptionManager.Instance.dailyBomd[subController].ToString("N0");
        txtDailyShield.text = "X" + ClientSubscriptionManager.Instance.dailyShield[subController].ToString("N0");
        txtTotalCrystal.text = (ClientSubscriptionManager.Instance.oneTimeCrystal[subController] + daySub[subController] * ClientSubscriptionManager.Instance.dailyCrystal[subController]).ToString("N0");
        txtTotalBomd.text = "X" + (daySub[subController] * ClientSubscriptionManager.Instance.dailyBomd[subController]).ToString("N0");
        txtTotalShield.text = "X" + (daySub[subController] * ClientSubscriptionManager.Instance.dailyShield[subController]).ToString("N0");

        Crystal.SetActive(true);
        sku = skuCrystal;
        ItemManager.idPackSub = 2;
        priceDefault = "10$";
    }

    private void InitLegendary()
    {
        txtOneTimeNormalChest.text = "X" + ClientSubscriptionManager.Instance.oneTimeNormal[subController].ToString("N0");
        txtOneTimeEpicChest.text = "X" + ClientSubscriptionManager.Instance.oneTimeEpic[subController].ToString("N0");
        txtDailyNormalChest.text = "X" + ClientSubscriptionManager.Instance.dailyNormal[subController].ToString("N0");
        txtDailyEpicChest.text = "X" + ClientSubscriptionManager.Instance.dailyEpic[subController].ToString("N0");
        txtDailyHeart.text = "X" + ClientSubscriptionManager.Instance.dailyHeart[subController].ToString("N0");
        txtTotalNormalChest.text = "X" + (ClientSubscriptionManager.Instance.oneTimeNormal[subController] + daySub[subController] * ClientSubscriptionManager.Instance.dailyNormal[subController]).ToString("N0");
        txtTotalEpicChest.text = "X" + (ClientSubscriptionManager.Instance.oneTimeEpic[subController] + daySub[subController] * ClientSubscriptionManager.Instance.dailyEpic[subController]).ToString("N0");
        // Hearts have no one-time amount, so their total is only days times the daily count, while
        // both chest totals add their one-time amounts.
        txtTotalHeart.text = "X" + (daySub[subController] * ClientSubscriptionManager.Instance.dailyHeart[subController]).ToString("N0");

        Legendary.SetActive(true);
        sku = skuLegendary;
        ItemManager.idPackSub = 3;
        priceDefault = "30$";
    }


    public void ClickBuy()
    {
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);

        // With no network the purchase is not attempted; a localized message is shown and the
        // popup stays open.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
            TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet));
            return;
        }
        // The result callback hides the popup in every case. On success it runs closeAction and,
        // when no UIGameplay instance exists, hides the subscription button on Giftcontrol. A
        // cancel only hides, and any other result hides and then shows a payment-failure dialog.
        InAppManager.Instance.PurchaseProduct(sku, ItemManager.idPackSub, IapStatus.Subscription, (shop) =>
        {
            if (shop.success)
            {
                Hide(() =>
                {
                    if (UIGameplay.instance == null)
                    {
                        Giftcontrol.Instance.btnSubscription.gameObject.SetActive(false);
                    }
                    if (closeAction != null)
                        closeAction();
                });
            }
            else if (shop.cancel)
                Hide(() =>
                {
                });
            else
                Hide(() =>
                {
                    TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_payment_fail));
                });
        });
    }



    public void Show(SubscriptionState typeSub, Action callback = null)
    {
        // A null callback keeps whatever closeAction an earlier call stored.
        if (callback != null)
            closeAction = callback;

        subController = FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.subscription_controller);
        // Only values above 2 are capped, so a config value of 5 becomes 2 and the offer runs 7
        // days.
        if (subController > 2)
        {
            subController = 2;
        }
        // All three day labels get the same localized text, with the duration as its argument.
        txtTotalDay1.text = Localization.LocalizationManager.Instance.GetLocalizedValue("txt_total", daySub[subController]);
        txtTotalDay2.text = Localization.LocalizationManager.Instance.GetLocalizedValue("txt_total", daySub[subController]);
        txtTotalDay3.text = Localization.LocalizationManager.Instance.GetLocalizedValue("txt_total", daySub[subController]);


        if (typeSub == SubscriptionState.GoldenSubscription)
        {
            
            InitGolden();
        }
        else if (typeSub == SubscriptionState.CrystalSubcription)
        {
            
            InitCrystal();
        }
        else if (typeSub == SubscriptionState.LegendarySubscription)
        {
            InitLegendary();
        }
        else if (typeSub == SubscriptionState.Nothing)
        {
            // For Nothing the method returns before the buy button is wired and before the popup is
            // shown. Any other unlisted state also skips the Init methods but still reaches
            // InitIapButton with the previous sku.
            return;
        }

        // By now the Init method has set sku and priceDefault, so the price label matches the
        // chosen pack before the popup appears.
        InitIapButton();
        Show();
    }
}
