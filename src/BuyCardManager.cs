/*
 * Drives a card purchase button. Start reads the ownership level stored under idCard + "DC"
 * through DecodeData and either shows the owned marker or fills in the price and star requirement.
 * ClickBuy charges gold, crystal or an in-app purchase according to typeBuy. On success it calls
 * CardBought, which records ownership and updates the UI and CardManager colours. With notBuy set,
 * the component only toggles the owned and not-owned visuals.
 */
using UnityEngine;
using UnityEngine.UI;
using TordeFen;

// quản lý việc mở thẻ roi dien
public class BuyCardManager : MonoBehaviour
{
	public int typeBuy;  // 0 : buy by gold, 1: buy by crystal , 2: buy by money
	public int cost;
    public int requireStar;
	public Text txtRequire;
	public GameObject txtHaveThis;
	public GameObject sameThis;
	/// <summary>
	/// A card counts as owned when the stored value is at least typeCard, so a stored 2 also hides
	/// a button whose typeCard is 1.
	/// </summary>
	public int typeCard;
	public string idCard;

	public string skuInapp;
	public string costInapp;
    public SoundFollow sound;
    public bool notBuy = false;
    private Button btnBuy;

	void Start ()
	{
        // The Button is optional; without it the object only displays state.
        btnBuy = GetComponent<Button> ();
        if (btnBuy != null)
            btnBuy.onClick.AddListener (ClickBuy);

        if (notBuy) {
            // The default is 0, so a card with typeCard 0 always reads as owned.
            if (DecodeData.Get (idCard + "DC", 0) >= typeCard) {
                if (sameThis != null) 
					sameThis.SetActive(false);
                txtHaveThis.SetActive (true);
            } else {
                if (sameThis != null) 
					sameThis.SetActive(true);
                txtHaveThis.SetActive (false);
            }
            return;
        }
        Debug.Log (DecodeData.Get (idCard + "DC", 0) + " " + typeCard);
        if (DecodeData.Get (idCard + "DC", 0) >= typeCard) {
            gameObject.SetActive (false);
            txtHaveThis.SetActive (true);
            if (txtRequire!= null)
                txtRequire.gameObject.SetActive(false);
        } else {

			// The in-app price comes from the store, falling back to costInapp when GetPrice
			// returns null. The early return leaves txtHaveThis and the star requirement
			// untouched.
			if(typeBuy == 2)
			{
				if(Singleton<InAppManager>.Instance.GetPrice(skuInapp) == null)
				{
					GetComponentInChildren<Text> ().text = costInapp;
				}else
					GetComponentInChildren<Text>().text = Singleton<InAppManager>.Instance.GetPrice(skuInapp);
				return;
			}
			txtHaveThis.SetActive (false);
			// "n0" formats with group separators and no decimals, for example 12500 becomes
			// "12,500" in an English culture.
			GetComponentInChildren<Text> ().text = cost.ToString ("n0");
			// The star requirement is only displayed here; ClickBuy checks it again before
			// charging.
			if (Singleton<ItemManager>.Instance.GetAllCurrentStar () < requireStar) {
				if (txtRequire!= null)
                    txtRequire.text = Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.popup_require)   + " " + requireStar;
			} else {
				if (txtRequire!= null)
                    txtRequire.gameObject.SetActive(false);
			}
		}
	}

	void ClickBuy ()
	{
        // Clicks are ignored while any popup is open.
        if (TordeFen.PopupManager.Instance.popupStacks.Count > 0) return;

        Singleton<SoundManager>.Instance.PlaySoundUI (GAMESTATE.SOUND_CLICK);
		if (typeBuy == 0) {     // nếu mua bằng vàng
			// Stars are checked before gold, so a player lacking both sees only the star message.
			if (Singleton<ItemManager>.Instance.GetAllCurrentStar () < requireStar) {  // check nếu yêu cầu star không đạt
				TordeFen.SingletonPopup<DialogConfirm>.Instance.Show (Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_require, requireStar));
			} else if (Singleton<GoldInapp>.Instance.CheckGold (cost)) {
				Singleton<GoldInapp>.Instance.UpdateGold (-cost, SpendGold.Card);
				CardBought ();
				Singleton<AnalysticManager>.Instance.UnlockCard (typeCard, idCard);
            } else {
                SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough (cost);
			}

		} else if (typeBuy == 1) {
			if (Singleton<ItemManager>.Instance.GetAllCurrentStar () < requireStar) { 
				TordeFen.SingletonPopup<DialogConfirm>.Instance.Show (Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_require, requireStar));
			} else if (Singleton<GoldInapp>.Instance.CheckCrystal (cost)) {
				Singleton<GoldInapp>.Instance.UpdateCrystal (-cost, SpendCrystal.Card);
				CardBought ();
				Singleton<AnalysticManager>.Instance.UnlockCard (typeCard, idCard);
            } else {
                // For example, cost 50 with 30 crystals gives a shortfall of 20; the callback then
                // opens the in-app dialog.
                int shortfall = cost - DecodeData.Get (GAMESTATE.CRYSTAl, 0);
                UIDialogBuyItem.Instance.ShowEnough (TypeEnough.CRYSTAL, shortfall, 0, () => {
                    DialogInapp.Instance.Show (3, true);
                } );
			}
		} else if (typeBuy == 2) {
			// This path needs internet reachability and has no star check.
			if (Application.internetReachability == NetworkReachability.NotReachable) {
			    Debug.Log ("Error. Check internet connection!");
			    TordeFen.SingletonPopup<DialogConfirm>.Instance.Show (Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet));
			} else {
				// Only a successful purchase unlocks the card; failure leaves everything
				// unchanged.
				Singleton<InAppManager>.Instance.PurchaseProduct (skuInapp, 100, IapStatus.Card, delegate (PurchaseCallBack shop) {
					if (shop.success) {
						CardBought ();
						Singleton<AnalysticManager>.Instance.UnlockCard (typeCard, idCard);
					} 
				});
			}
		}
	}

	void CardBought ()
	{
        // Ownership is written to both PlayerPrefs and DecodeData, and Start reads only the
        // DecodeData key.
        PlayerPrefs.SetInt (idCard, typeCard);
        DecodeData.Set (idCard + "DC", typeCard);
        Debug.Log (idCard + " " + typeCard);
		gameObject.SetActive (false);
		txtHaveThis.SetActive (true);
		if (txtRequire != null)
			txtRequire.gameObject.SetActive (false);
		if (sameThis != null)
			sameThis.SetActive (false);
		Singleton<CardManager>.Instance.UpdateColor ();
	}
}
