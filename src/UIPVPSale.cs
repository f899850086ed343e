/*
 * Shows the PvP match-pack offer and buys it through InAppManager. Show turns the league stored by
 * UIPVPReward.SetLeague into a pack number from 1 to 3. That number indexes listSku, costDefault
 * and numMatch, and it is also passed to the purchase. ItemManager.isPVPInappShow is set on Show
 * and cleared only when this object is destroyed.
 */
using System.Collections.Generic;
using System;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using TordeFen;
using System.Security.Cryptography;
using BraroTo;

public class UIPVPSale : SingletonPopup<UIPVPSale>
{
    /// <summary>
    /// All three arrays are read at currentPack - 1, so each needs at least three entries.
    /// </summary>
    public string[] listSku, costDefault;
    public int[] numMatch;
    public Button btnClose;
    public Text txtNumMatch;
    public Text txtCost;

    public string skuCurrent;
    private int currentPack;
    /// <summary>
    /// Runs after the popup hides through the close button. When Show is given null, it keeps the
    /// earlier action.
    /// </summary>
    public Action closeAction;

    void Start()
    {
        btnClose.onClick.AddListener(() =>
        {
            ClickClose();
        });
    }

    private void ClickClose()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide(() => 
        {
            if(closeAction != null)
            {
                closeAction();
            }
        });
    }

    void OnDestroy()
    {
        ItemManager.isPVPInappShow = false;
    }

    public void Show(Action callback = null)
    {
        ItemManager.isPVPInappShow = true;
        // Leagues 1 and 2 get their own packs; every other value, including 0, falls to pack 3.
        if (ItemManager.tournamentLeague == 1)
        {
            currentPack = 1;
        }
        else if (ItemManager.tournamentLeague == 2)
        {
            currentPack = 2;
        }
        else
        {
            currentPack = 3;
        }
        Debug.Log(currentPack);
        if(callback != null)
        {
            closeAction = callback;
        }
        
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_DAILY_START);
        skuCurrent = listSku[currentPack - 1];
        // The store price is used when it exists; costDefault fills in while it is unavailable.
        if (Singleton<InAppManager>.Instance.GetPrice(skuCurrent) == null)
        {
            txtCost.text = costDefault[currentPack - 1];
        }
        else
        {
            txtCost.text = Singleton<InAppManager>.Instance.GetPrice(skuCurrent);
        }
        txtNumMatch.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_next_pvp_match, numMatch[currentPack - 1]);
        base.Show(null);
    }

    public void ClickBuy()
    {
        SoundManager.instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // An offline purchase stops here with a dialog and never reaches the store.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
            SingletonPopup<DialogConfirm>.Instance.Show(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet));
            return;
        }

        Singleton<InAppManager>.Instance.PurchaseProduct(skuCurrent, currentPack, IapStatus.PVPSale, (shop) =>
        {
            if (shop.success)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters["fb_num_items"] = currentPack;
                parameters["fb_content_type"] = skuCurrent;
                if (UIMultiplayer.instance != null)
                {
                    UIMultiplayer.instance.CheckStateX2Reward();
                }
            }
            else
            {
                // A cancelled purchase closes the popup with no dialog, and any other failure
                // closes it and then reports the failure. In this class only ClickClose invokes
                // closeAction, so neither path runs it.
                if (shop.cancel)
                {
                    base.Hide();
                }
                else
                {
                    Hide(() =>
                    {
                        SingletonPopup<DialogConfirm>.Instance.Show(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_payment_fail));
                    });
                }
            }
        }, true);
    }
}
