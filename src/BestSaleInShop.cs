/*
 * Shows a best-sale crystal pack's sale price beside its normal price and starts the purchase.
 * Start uses ItemManager.packBestSaling to set type, the crystal amount, fallback prices and, for
 * some packs, the store SKUs. It then shows InAppManager's store price where one is returned and
 * the fallback where it returns null. ClickBuy checks connectivity, then buys skuBestSale with
 * this type.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestSaleInShop : MonoBehaviour
{
	/// <summary>
	/// Passed to PurchaseProduct. Cases 3 and 5 leave the value set in the inspector.
	/// </summary>
	public int type;
    public Text txtCostNormal, txtCostSale, txtValue;
    /// <summary>
    /// The SKUs come from the inspector unless a case below replaces them.
    /// </summary>
    public string skuNormal;
    public string skuBestSale;

    private string costDefaultNormal;
    private string costDefaultSale;
    private int valueGet;

	void Start ()
    {
		switch(ItemManager.packBestSaling){
		// Case 1 sets no SKUs, so it prices and buys with the inspector values.
		case 1:
			type = 1;
			costDefaultNormal = "49.99$";
			costDefaultSale = "19.99$";
			valueGet = 400;
			txtValue.text = valueGet + "";
			break;
		case 7:
			type = 7;
			costDefaultNormal = "24.99$";
			costDefaultSale = "9.99$";
			valueGet = 160;
			skuNormal = "crystal2499";
			skuBestSale = "crystal7bestsale";
			txtValue.text = valueGet + "";
			break;
		case 8:
			type = 8;
			costDefaultNormal = "12.99$";
			costDefaultSale = "4.99$";
			valueGet = 70;
			skuNormal = "crystal1299";
			skuBestSale = "crystal8bestsale";
			txtValue.text = valueGet + "";
			break;
		case 9:
			type = 9;
			costDefaultNormal = "99.99$";
			costDefaultSale = "39.99$";
			valueGet = 800;
			skuNormal = "crystal9999";
			skuBestSale = "crystal9bestsale";
			txtValue.text = valueGet + "";
			break;
		case 10:
			type = 10;
			costDefaultNormal = "74.99$";
			costDefaultSale = "29.99$";
			valueGet = 600;
			skuNormal = "crystal7499";
			skuBestSale = "crystal10bestsale";
			txtValue.text = valueGet + "";
			break;
		// Cases 3 and 5 set prices and valueGet but leave txtValue unchanged.
		case 3:
            costDefaultNormal = "19.99$";
            costDefaultSale = "9.99$";
            valueGet = 20;
			break;
		case 5:
			costDefaultNormal = "49.99$";
			costDefaultSale = "29.99$";
			valueGet = 20;
			break;
		}


        // A null price from the store falls back to the fixed string chosen above.
        if(Singleton<InAppManager>.Instance.GetPrice(skuNormal) == null)
        {
            txtCostNormal.text = costDefaultNormal;
        }
        else
        {
            txtCostNormal.text = Singleton<InAppManager>.Instance.GetPrice(skuNormal);
        }
        if (Singleton<InAppManager>.Instance.GetPrice(skuBestSale) == null)
        {
            txtCostSale.text = costDefaultSale;
        }
        else
        {
            txtCostSale.text = Singleton<InAppManager>.Instance.GetPrice(skuBestSale);

        }
    }

    public void ClickBuy()
    {
        // With no connection, a dialog is shown and the purchase is never started.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
            TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(Localization.LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet), null, null, string.Empty);

            return;
        }
		Singleton<InAppManager>.Instance.PurchaseProduct(
            skuBestSale,
			type,
            IapStatus.BestSale,
			shop => {
				if(shop.success == false) {
					return;
				} else {

					return;
				}
			}, true
		);
    }
}
