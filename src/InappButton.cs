/*
 * Configures one shop pack button from its coin value and saved flags, then starts a store
 * purchase when it is clicked. Start calls SetInfoShop once, which picks the product id in sku
 * (plain, doubled, offer or sale variant), fills the price and amount texts and shows or hides the
 * gobPlus badge; CheckOneTimeOffer runs as a step inside it for crystal packs. ClickBuy reads the
 * badge state to choose the last purchase argument. After a successful one-time-offer purchase it
 * restores the saved sku and runs SetInfoShop again, so the button is rebuilt for the new offer
 * state.
 */
using TordeFen;
using UnityEngine;
using UnityEngine.UI;
public class InappButton : MonoBehaviour
{
	public GameObject oneTimeOffer;
	public Text txtPriceOffer;
	public Text txtValueOffer;
	public string sku;
	public int coin;
	/// <summary>
	/// Crystal amounts per pack: coin 112 uses index 0, 110 index 1, 109 index 2, 108 index 3, 107
	/// index 4 and 111 index 5. The doubled texts show twice these, e.g. coin 108 shows 120 * 2 =
	/// 240. Index 0 is overwritten with 10 when the first-crystal price rule applies.
	/// </summary>
	private int[] valueCrystal = new int[]
	{
		6,
		20,
		50,
		120,
		400,
		800
	};
	private Vector3 saveScale;
	public string priceText;
	public Text coinText;
	public string priceSale;
	public GameObject saleactive;
	public GameObject gobPlus;
	public Text txtCoinX2;
	public Text txtSale;
	public Sprite sprSale;
	public Image bgPack1;
	/// <summary>
	/// Holds the doubled id while CheckOneTimeOffer briefly appends "offer" to sku, so the plain
	/// doubled id can be put back.
	/// </summary>
	private string skuSaveX2;
	/// <summary>
	/// The sku after the coin-112 substitution but before any x2, offer or sale rewrite; ClickBuy
	/// restores it once a one-time offer has been bought.
	/// </summary>
	private string skuSave;
	/// <summary>
	/// Set on every click from whether the gobPlus badge is visible, and passed as the last
	/// argument of PurchaseProduct.
	/// </summary>
	private bool isSaleX2;
	private int valueSave;
	/// <summary>
	/// Used for the coin-112 pack when ItemManager.firstCrystalPrice equals 3, together with a
	/// 10-crystal amount and a 2.99$ fallback price text.
	/// </summary>
	private string skuCrystalSub1 = "crystal299";
	private string skuCrystalSub1x2 = "crystal299x2";
	private void Start()
	{
		this.SetInfoShop();
	}
	/// <summary>
	/// Order matters here. sku is first rewritten for coin 112, then saved into skuSave and
	/// skuSaveX2, then possibly replaced by an offer, x2 or sale id. Only at the end is the
	/// displayed price looked up for whatever sku is current. A null from GetPrice falls back to
	/// the inspector strings priceText or priceSale.
	/// </summary>
	private void SetInfoShop()
	{
		// Pack 106 is hidden entirely once RemoveAdsNew is 1, and the method returns before any
		// price work.
		if (this.coin == 106 && PlayerPrefs.GetInt("RemoveAdsNew") == 1)
		{
			this.gobPlus.SetActive(true);
			this.coinText.text = string.Empty;
			base.gameObject.SetActive(false);
			return;
		}
		if (this.coin == 112)
		{
			// With firstCrystalPrice 3 the pack switches to the crystal299 id and 10 crystals, so
			// txtValueOffer shows 10; otherwise it shows the default 6.
			if (ItemManager.firstCrystalPrice == 3)
			{
				this.sku = this.skuCrystalSub1;
				this.valueCrystal[0] = 10;
				this.priceText = "2.99$";
			}
			this.txtValueOffer.text = this.valueCrystal[0].ToString();
		}
		// Both copies hold the base id at this point; CheckOneTimeOffer may later overwrite
		// skuSaveX2.
		this.skuSave = (this.skuSaveX2 = this.sku);
		// Crystal packs 107 to 112 only. The one-time offer is checked first, then the x2 flag may
		// override sku again with a doubled id.
		if (this.coin >= 107 && this.coin <= 112)
		{
			if (ItemManager.isOneTimeOffer)
			{
				if (this.oneTimeOffer != null)
				{
					this.oneTimeOffer.SetActive(false);
				}
				this.CheckOneTimeOffer();
			}
			// With x2Crystal set to 1 the badge is shown, then hidden for some packs by the user's
			// inapp group. Group 1 hides it for 112, group 2 also for 110, and groups 3 and 4 also
			// for 109. Any other group keeps it on for every pack.
			if (PlayerPrefs.GetInt("x2Crystal", 0) == 1)
			{
				this.gobPlus.SetActive(true);
				switch (Singleton<ItemManager>.Instance.GetGroupUserInapp())
				{
				case 1:
					if (this.coin == 112)
					{
						this.gobPlus.SetActive(false);
					}
					break;
				case 2:
					if (this.coin == 112 || this.coin == 110)
					{
						this.gobPlus.SetActive(false);
					}
					break;
				case 3:
					if (this.coin == 112 || this.coin == 110 || this.coin == 109)
					{
						this.gobPlus.SetActive(false);
					}
					break;
				case 4:
					if (this.coin == 112 || this.coin == 110 || this.coin == 109)
					{
						this.gobPlus.SetActive(false);
					}
					break;
				}
				// activeInHierarchy is false while the button or a parent is inactive, even right
				// after gobPlus was activated. Coin 112 has no case in this switch and keeps its
				// sku.
				if (this.gobPlus.activeInHierarchy)
				{
					switch (this.coin)
					{
					case 109:
						this.sku = "crystal100x2";
						this.txtCoinX2.text = (this.valueCrystal[2] * 2).ToString();
						break;
					case 110:
						this.sku = "crystal40x2";
						this.txtCoinX2.text = (this.valueCrystal[1] * 2).ToString();
						break;
					case 111:
						this.sku = "crystal1600x2";
						this.txtCoinX2.text = (this.valueCrystal[5] * 2).ToString();
						break;
					case 107:
						this.sku = "crystal800x2";
						this.txtCoinX2.text = (this.valueCrystal[4] * 2).ToString();
						break;
					case 108:
						this.sku = "crystal240x2";
						this.txtCoinX2.text = (this.valueCrystal[3] * 2).ToString();
						break;
					}
				}
			}
			else
			{
				this.gobPlus.SetActive(false);
			}
		}
		// Each of the six gold packs has its own flag, x2Inapp1 to x2Inapp6. When the flag is 1
		// the badge shows and sku becomes the doubled gold id; otherwise the badge hides and sku
		// stays as set.
		if (this.coin >= 1000)
		{
			if (this.coin == 4000)
			{
				if (PlayerPrefs.GetInt("x2Inapp1", 0) == 1)
				{
					this.gobPlus.SetActive(true);
					this.sku = "gold8000x2";
				}
				else
				{
					this.gobPlus.SetActive(false);
				}
			}
			else if (this.coin == 400000)
			{
				if (PlayerPrefs.GetInt("x2Inapp2", 0) == 1)
				{
					this.gobPlus.SetActive(true);
					this.sku = "gold800000x2";
				}
				else
				{
					this.gobPlus.SetActive(false);
				}
			}
			else if (this.coin == 13000)
			{
				if (PlayerPrefs.GetInt("x2Inapp3", 0) == 1)
				{
					this.gobPlus.SetActive(true);
					this.sku = "gold26000x2";
				}
				else
				{
					this.gobPlus.SetActive(false);
				}
			}
			else if (this.coin == 30000)
			{
				if (PlayerPrefs.GetInt("x2Inapp4", 0) == 1)
				{
					this.gobPlus.SetActive(true);
					this.sku = "gold60000x2";
				}
				else
				{
					this.gobPlus.SetActive(false);
				}
			}
			else if (this.coin == 70000)
			{
				if (PlayerPrefs.GetInt("x2Inapp5", 0) == 1)
				{
					this.gobPlus.SetActive(true);
					this.sku = "gold140000x2";
				}
				else
				{
					this.gobPlus.SetActive(false);
				}
			}
			else if (this.coin == 200000)
			{
				if (PlayerPrefs.GetInt("x2Inapp6", 0) == 1)
				{
					this.gobPlus.SetActive(true);
					this.sku = "gold400000x2";
				}
				else
				{
					this.gobPlus.SetActive(false);
				}
			}
		}
		this.saveScale = base.transform.localScale;
		int coin = this.coin;
		// When the saved ItemSale value equals this pack's coin, the sale layout is used. txtSale
		// shows the price of the current sku, and coinText shows the price of sku plus "sale",
		// e.g. gold8000x2sale when the x2 flag is on. sku keeps the suffix afterwards, so a click
		// buys the sale product.
		if (PlayerPrefs.GetInt("ItemSale") == coin && this.saleactive != null)
		{
			this.saleactive.SetActive(true);
			if (this.bgPack1 != null)
			{
				this.bgPack1.sprite = this.sprSale;
			}
			string text = string.Empty;
			text = this.sku;
			if (Singleton<InAppManager>.Instance.GetPrice(this.sku) != null)
			{
				if (this.txtSale != null)
				{
					this.txtSale.text = Singleton<InAppManager>.Instance.GetPrice(this.sku);
				}
			}
			else if (this.txtSale != null)
			{
				this.txtSale.text = this.priceText;
			}
			this.sku = text;
			this.sku += "sale";
			if (Singleton<InAppManager>.Instance.GetPrice(this.sku) == null)
			{
				this.coinText.text = this.priceSale;
				Debug.Log("A");
			}
			else
			{
				this.coinText.text = Singleton<InAppManager>.Instance.GetPrice(this.sku);
				Debug.Log("B");
			}
		}
		else if (this.oneTimeOffer == null || (this.oneTimeOffer != null && !this.oneTimeOffer.activeInHierarchy))
		{
			// Reached only when no one-time offer object is visible; with a visible offer,
			// CheckOneTimeOffer has already filled coinText.
			if (Singleton<InAppManager>.Instance.GetPrice(this.sku) == null)
			{
				this.coinText.text = this.priceText;
			}
			else
			{
				this.coinText.text = Singleton<InAppManager>.Instance.GetPrice(this.sku);
			}
		}
	}
	/// <summary>
	/// Packs 111 and 112 never get an offer. When GetOneTimeOffer returns 0 for this coin, the
	/// offer object is shown, the doubled id is chosen, and txtValueOffer shows twice the base
	/// amount, e.g. 20 * 2 = 40 for coin 110.
	/// </summary>
	private void CheckOneTimeOffer()
	{
		if (this.coin == 111 || this.coin == 112)
		{
			return;
		}
		if (Singleton<ItemManager>.Instance.GetOneTimeOffer(this.coin) == 0)
		{
			if (this.oneTimeOffer != null)
			{
				this.oneTimeOffer.SetActive(true);
			}
			switch (this.coin)
			{
			case 107:
				this.sku = "crystal800x2";
				this.txtValueOffer.text = (this.valueCrystal[4] * 2).ToString();
				break;
			case 108:
				this.sku = "crystal240x2";
				this.txtValueOffer.text = (this.valueCrystal[3] * 2).ToString();
				break;
			case 109:
				this.sku = "crystal100x2";
				this.txtValueOffer.text = (this.valueCrystal[2] * 2).ToString();
				break;
			case 110:
				this.sku = "crystal40x2";
				this.txtValueOffer.text = (this.valueCrystal[1] * 2).ToString();
				break;
			}
			this.skuSaveX2 = this.sku;
			// The offer price is read for the id plus "offer", e.g. crystal40x2offer, falling back
			// to priceSale. sku then returns to the doubled id; that id's price goes into
			// coinText, and it is the product a click buys.
			this.sku += "offer";
			if (Singleton<InAppManager>.Instance.GetPrice(this.sku) == null)
			{
				this.txtPriceOffer.text = this.priceSale;
			}
			else
			{
				this.txtPriceOffer.text = Singleton<InAppManager>.Instance.GetPrice(this.sku);
			}
			this.sku = this.skuSaveX2;
			if (Singleton<InAppManager>.Instance.GetPrice(this.sku) == null)
			{
				this.coinText.text = this.priceText;
			}
			else
			{
				this.coinText.text = Singleton<InAppManager>.Instance.GetPrice(this.sku);
			}
		}
	}
	/// <summary>
	/// Unity calls this when the mouse is released over the same collider it was pressed on, so
	/// clicking the object's collider runs the same purchase flow as ClickBuy.
	/// </summary>
	public void OnMouseUpAsButton()
	{
		this.ClickBuy();
	}
	/// <summary>
	/// Only index 1 goes on. On success it adds 10 to ItemManager.numPower and calls
	/// UpdateNumPower; a cancel is silent, and any other failure shows the payment-failed dialog.
	/// </summary>
	private void BuyItem(int index)
	{
		if (index != 1)
		{
			return;
		}
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Error. Check internet connection!");
			TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet), null, null, string.Empty);
			return;
		}
		Singleton<InAppManager>.Instance.PurchaseProduct(this.sku, this.coin, IapStatus.BuyItem, delegate(PurchaseCallBack shop)
		{
			if (shop.success)
			{
				ItemManager.numPower += 10;
				Singleton<ItemManager>.Instance.UpdateNumPower(false);
				return;
			}
			if (shop.cancel)
			{
				return;
			}
			TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_payment_fail), null, null, string.Empty);
		}, true);
	}
	public void ClickBuy()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
		if (this.gobPlus != null && this.gobPlus.activeInHierarchy)
		{
			this.isSaleX2 = true;
		}
		else
		{
			this.isSaleX2 = false;
		}
		// No store request is made while offline; a localized message is shown instead.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Error. Check internet connection!");
			TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet), null, null, string.Empty);
			return;
		}
		Singleton<InAppManager>.Instance.PurchaseProduct(this.sku, this.coin, IapStatus.BuyItem, delegate(PurchaseCallBack shop)
		{
			// Whatever the result, the callback first closes the DialogSaleItem popup if this
			// button sits under one.
			DialogSaleItem componentInParent = base.GetComponentInParent<DialogSaleItem>();
			if (componentInParent != null)
			{
				TordeFen.SingletonPopup<DialogSaleItem>.Instance.Hide();
			}
			if (shop.success)
			{
				// This covers buying a crystal pack while its one-time offer is unused, meaning
				// GetOneTimeOffer returns 0. The offer is marked with SetOneTimeOffer, sku goes
				// back to skuSave, and the amount text shows the single base value, e.g. 20 for
				// coin 110. SetInfoShop then rebuilds the button.
				if (this.coin >= 107 && this.coin <= 112 && ItemManager.isOneTimeOffer)
				{
					if (Singleton<ItemManager>.Instance.GetOneTimeOffer(this.coin) == 0)
					{
						Debug.Log("ResetShop:" + this.skuSave);
						this.sku = this.skuSave;
						switch (this.coin)
						{
						case 107:
							this.valueSave = this.valueCrystal[4];
							break;
						case 108:
							this.valueSave = this.valueCrystal[3];
							break;
						case 109:
							this.valueSave = this.valueCrystal[2];
							break;
						case 110:
							this.valueSave = this.valueCrystal[1];
							break;
						}
						Singleton<ItemManager>.Instance.SetOneTimeOffer(this.coin);
						this.txtValueOffer.text = this.valueSave.ToString();
						this.SetInfoShop();
					}
				}
			}
			else
			{
				// A cancelled purchase shows nothing; any other failure shows the payment-failed
				// dialog.
				if (shop.cancel)
				{
					return;
				}
				TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_payment_fail), null, null, string.Empty);
			}
		}, this.isSaleX2);
	}
}
