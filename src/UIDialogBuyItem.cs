/*
 * Buy dialog with two uses. Show asks to confirm buying an item for a gold price, and ShowEnough
 * reports a shortfall of crystals, tickets, pieces or gold with either a Buy Now view or a
 * crystal-price view. Both store the yes and no actions that OnClickYes and OnClickNo pass to Hide
 * to run once the popup closes. CallShowGoldEnough works out the missing gold and its crystal
 * cost, enables Buy only when the player can afford that cost, and supplies a yes action that
 * trades the crystals for the gold.
 */
using TordeFen;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDialogBuyItem : SingletonPopup<UIDialogBuyItem>
{
    public Text txtContent;
    public Text txtGold;
    public Text txtValueItem;
    public Image imgItem;
    public GameObject txtBuyNow;
    public Button btnBuy;
    public Image iconBuy;
    public Sprite sprCrystal;
    public List<Sprite> listSprItem;
    public List<Sprite> listSprBomb;
    public List<Sprite> listSprShield;
    public List<Sprite> listSprEnough;
    /// <summary>
    /// Replaced on every Show or ShowEnough call; ShowEnough clears NoAction, so No then only
    /// closes the popup.
    /// </summary>
    Action YesAction;
    Action NoAction;
    /// <summary>
    /// Show 
    /// </summary>
    /// <param name="gold">The required Gold to buy Item</param>
    /// <param name="OnYesAction">If player agree to buy this item</param>
    /// <param name="OnNoAction">If player don't agree buy this item</param>
    public void Show(int item, int gold, Action OnYesAction, Action OnNoAction = null, int typeBomb = 0, int typeShield = 0)
    {
        YesAction = OnYesAction;
        NoAction = OnNoAction;
        imgItem.sprite = listSprItem[item];

        // Index 0 means no override, and a shield sprite wins over a bomb sprite when both are
        // given.
        if (typeBomb != 0)
        {
            imgItem.sprite = listSprBomb[typeBomb];
        }

        if(typeShield != 0)
        {
            imgItem.sprite = listSprShield[typeShield];
        }

        imgItem.SetNativeSize();

        txtContent.text = Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_do_you_buy_item);

        txtGold.text = gold.ToString("n0");
        // A shortfall popup shown before may have hidden the price or disabled Buy.
        iconBuy.gameObject.SetActive(true);
        txtGold.gameObject.SetActive(true);
        txtBuyNow.SetActive(false);
        btnBuy.interactable = true;

        Show();
    }

    public void ShowEnough(TypeEnough typeEnough, int valueItem, int crystal, Action OnYesAction)
    {
        YesAction = OnYesAction;
        NoAction = null;
        // The sprite list is indexed by the enum's numeric value, so its order must follow
        // TypeEnough.
        imgItem.sprite = listSprEnough[(int)typeEnough];
        imgItem.SetNativeSize();

        if (typeEnough == TypeEnough.CRYSTAL)
        {
            txtContent.text = Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_not_enough_crystal);
            txtValueItem.text = "x" + valueItem;
            iconBuy.gameObject.SetActive(false);
            txtGold.gameObject.SetActive(false);
            txtBuyNow.SetActive(true);
            btnBuy.interactable = true;
        }
        else if (typeEnough == TypeEnough.TICKET)
        {
            txtContent.text = Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_not_enough_drone_ticket_unlock);
            txtValueItem.text = "x" + valueItem;
            iconBuy.gameObject.SetActive(false);
            txtGold.gameObject.SetActive(false);
            txtBuyNow.SetActive(true);
            btnBuy.interactable = true;
        }
        else if(typeEnough == TypeEnough.PIECE)
        {
            txtContent.text = Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_not_enough_legend_piece_upgrade);
            txtValueItem.text = "x" + valueItem;
            iconBuy.gameObject.SetActive(false);
            txtGold.gameObject.SetActive(false);
            txtBuyNow.SetActive(true);
            btnBuy.interactable = true;
        }
        else
        {
            // Any other type, gold in practice, shows the missing amount and its crystal price.
            // This branch leaves btnBuy.interactable as it was, so the value CallShowGoldEnough
            // set before the call stays.
            txtContent.text = Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_not_enough_gold);
            txtValueItem.text = valueItem.ToString("n0");
            iconBuy.gameObject.SetActive(true);
            iconBuy.sprite = sprCrystal;
            txtBuyNow.SetActive(false);
            txtGold.gameObject.SetActive(true);
            txtGold.text = "x" + crystal;
        }
       

        Show();
    }

    public void CallShowGoldEnough(int goldCost)
    {
        // Example: a cost of 5000 with 3200 gold held leaves 1800 missing, which
        // GetCrystalFromGold prices in crystals.
        int goldNotEnough = goldCost - DecodeData.Get(GAMESTATE.GOLD);
        // Buy stays disabled when the crystals can't cover the missing gold.
        if (Singleton<GoldInapp>.Instance.CheckCrystal(Singleton<ItemManager>.Instance.GetCrystalFromGold(goldNotEnough)))
        {
            btnBuy.interactable = true;

        }
        else
        {
            btnBuy.interactable = false;
        }
        ShowEnough(TypeEnough.GOLD, goldNotEnough, Singleton<ItemManager>.Instance.GetCrystalFromGold(goldNotEnough), () =>
        {

            // Converts crystals to gold: the crystal price is for the missing gold, which is
            // added.
            Singleton<GoldInapp>.Instance.UpdateCrystal(-Singleton<ItemManager>.Instance.GetCrystalFromGold(goldNotEnough), SpendCrystal.NotEnoughGold);

            Singleton<GoldInapp>.Instance.UpdateGold(goldNotEnough, CollectGold.NotEnoughGold);
            UIRewardAll.instance.ShowGold(goldNotEnough, false);

        });
    }

    public void OnClickNo()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // The action is given to Hide as its callback rather than run here, and a null action just
        // closes the popup.
        Hide(() =>
        {
            if (NoAction != null)
            {
                NoAction();
            }
        });
    }

    public void OnClickYes()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // YesAction is the one stored by the last Show, ShowEnough or CallShowGoldEnough call.
        Hide(() =>
        {
            if (YesAction != null)
            {
                YesAction();
            }
        });
    }

}
