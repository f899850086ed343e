/*
 * Sells boosters and spare ships for gold from eleven buttons and shows how many of each the
 * player owns. Start subscribes one handler to each button's OnClickButton event and draws the
 * counts. Every handler checks the price with GoldInapp.CheckGold, subtracts it through
 * UpdateGold, adds one item and redraws all texts. The five boosters are counted in static
 * ItemManager fields and passed to the matching ItemManager update call. The six ships are counted
 * directly in the PlayerPrefs keys NumSpaceship2 to NumSpaceship7.
 */
using UnityEngine;
public class ItemController : MonoBehaviour
{
	public TextMesh power;
	public TextMesh super;
	public TextMesh heath;
	public TextMesh boom;
	public TextMesh shied;
	public TextMesh spaceShip2;
	public TextMesh spaceShip3;
	public TextMesh spaceShip4;
	public TextMesh spaceShip5;
	public TextMesh spaceShip6;
	public TextMesh spaceShip7;
	public EventClickButton btnPower;
	public EventClickButton btnSuper;
	public EventClickButton btnHeath;
	public EventClickButton btnBoom;
	public EventClickButton btnShied;
	public EventClickButton btnSpaceship2;
	public EventClickButton btnSpaceship3;
	public EventClickButton btnSpaceship4;
	public EventClickButton btnSpaceship5;
	public EventClickButton btnSpaceship6;
	public EventClickButton btnSpaceship7;
	/// <summary>
	/// Gold price of each booster and spare ship.
	/// </summary>
	private const int goldPower = 1000;
	private const int goldSuper = 2000;
	private const int goldHeath = 5000;
	private const int goldBoom = 4000;
	private const int goldShied = 3000;
	/// <summary>
	/// Ship prices rise with the ship number, from 500 for ship 2 up to 4000 for ship 7;
	/// goldSpaceship3 costs the same 1000 as goldPower.
	/// </summary>
	private const int goldSpaceship2 = 500;
	private const int goldSpaceship3 = 1000;
	private const int goldSpaceship4 = 1500;
	private const int goldSpaceship5 = 2000;
	private const int goldSpaceship6 = 3000;
	private const int goldSpaceship7 = 4000;
	/// <summary>
	/// Handlers are attached once here and never removed in this class. The labels are drawn after
	/// wiring, so the counts are visible before the first click.
	/// </summary>
	private void Start()
	{
		btnPower.OnClickButton += HandClickPower;
		btnSuper.OnClickButton += HandClickSuper;
		btnHeath.OnClickButton += HandClickHeath;
		btnBoom.OnClickButton += HandClickBoom;
		btnShied.OnClickButton += HandClickShied;
		btnSpaceship2.OnClickButton += HandClickSpaceship2;
		btnSpaceship3.OnClickButton += HandClickSpaceship3;
		btnSpaceship4.OnClickButton += HandClickSpaceship4;
		btnSpaceship5.OnClickButton += HandClickSpaceship5;
		btnSpaceship6.OnClickButton += HandClickSpaceship6;
		btnSpaceship7.OnClickButton += HandClickSpaceship7;
		UpdateTextItem();
	}
	/// <summary>
	/// Rebuilds all eleven labels as "X" followed by the count, e.g. X3. A ship key that was never
	/// written reads as 0 and shows X0.
	/// </summary>
	private void UpdateTextItem()
	{
		power.text = "X" + ItemManager.numPower;
		super.text = "X" + ItemManager.numSuper;
		heath.text = "X" + ItemManager.numLife;
		boom.text = "X" + ItemManager.numBoom;
		shied.text = "X" + ItemManager.numShield;
		spaceShip2.text = "X" + PlayerPrefs.GetInt("NumSpaceship2", 0);
		spaceShip3.text = "X" + PlayerPrefs.GetInt("NumSpaceship3", 0);
		spaceShip4.text = "X" + PlayerPrefs.GetInt("NumSpaceship4", 0);
		spaceShip5.text = "X" + PlayerPrefs.GetInt("NumSpaceship5", 0);
		spaceShip6.text = "X" + PlayerPrefs.GetInt("NumSpaceship6", 0);
		spaceShip7.text = "X" + PlayerPrefs.GetInt("NumSpaceship7", 0);
	}
	/// <summary>
	/// Nothing changes when CheckGold rejects the price. Otherwise gold is charged by passing the
	/// negated price, here -1000, with the ItemInGame spend reason. The counter is raised before
	/// UpdateNumPower is called, and the labels are redrawn last.
	/// </summary>
	private void HandClickPower()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldPower))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldPower, SpendGold.ItemInGame);
			ItemManager.numPower++;
			Singleton<ItemManager>.Instance.UpdateNumPower(false);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Same pattern as power, at 2000 gold, with numSuper and UpdateNumSuper.
	/// </summary>
	private void HandClickSuper()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSuper))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSuper, SpendGold.ItemInGame);
			ItemManager.numSuper++;
			Singleton<ItemManager>.Instance.UpdateNumSuper(false);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Health costs 5000 gold, the highest price here; numLife is raised and then passed to
	/// UpdateNumLife.
	/// </summary>
	private void HandClickHeath()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldHeath))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldHeath, SpendGold.ItemInGame);
			ItemManager.numLife++;
			Singleton<ItemManager>.Instance.UpdateNumLife(false);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Same pattern at 4000 gold, with numBoom and UpdateNumBoom.
	/// </summary>
	private void HandClickBoom()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldBoom))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldBoom, SpendGold.ItemInGame);
			ItemManager.numBoom++;
			Singleton<ItemManager>.Instance.UpdateNumBoom(false);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Same pattern at 3000 gold, with numShield and UpdateNumShield.
	/// </summary>
	private void HandClickShied()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldShied))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldShied, SpendGold.ItemInGame);
			ItemManager.numShield++;
			Singleton<ItemManager>.Instance.UpdateNumShield(false);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Ships have no ItemManager counter. The stored value is read with default 0, incremented and
	/// written back, so the first purchase stores 1.
	/// </summary>
	private void HandClickSpaceship2()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSpaceship2))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSpaceship2, SpendGold.ItemInGame);
			PlayerPrefs.SetInt("NumSpaceship2", PlayerPrefs.GetInt("NumSpaceship2", 0) + 1);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Same as ship 2, at 1000 gold and key NumSpaceship3.
	/// </summary>
	private void HandClickSpaceship3()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSpaceship3))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSpaceship3, SpendGold.ItemInGame);
			PlayerPrefs.SetInt("NumSpaceship3", PlayerPrefs.GetInt("NumSpaceship3", 0) + 1);
			UpdateTextItem();
		}
	}
	private void HandClickSpaceship4()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSpaceship4))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSpaceship4, SpendGold.ItemInGame);
			PlayerPrefs.SetInt("NumSpaceship4", PlayerPrefs.GetInt("NumSpaceship4", 0) + 1);
			UpdateTextItem();
		}
	}
	private void HandClickSpaceship5()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSpaceship5))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSpaceship5, SpendGold.ItemInGame);
			PlayerPrefs.SetInt("NumSpaceship5", PlayerPrefs.GetInt("NumSpaceship5", 0) + 1);
			UpdateTextItem();
		}
	}
	private void HandClickSpaceship6()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSpaceship6))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSpaceship6, SpendGold.ItemInGame);
			PlayerPrefs.SetInt("NumSpaceship6", PlayerPrefs.GetInt("NumSpaceship6", 0) + 1);
			UpdateTextItem();
		}
	}
	/// <summary>
	/// Same as ship 2, at 4000 gold and key NumSpaceship7.
	/// </summary>
	private void HandClickSpaceship7()
	{
		if (Singleton<GoldInapp>.Instance.CheckGold(goldSpaceship7))
		{
			Singleton<GoldInapp>.Instance.UpdateGold(-goldSpaceship7, SpendGold.ItemInGame);
			PlayerPrefs.SetInt("NumSpaceship7", PlayerPrefs.GetInt("NumSpaceship7", 0) + 1);
			UpdateTextItem();
		}
	}
}
