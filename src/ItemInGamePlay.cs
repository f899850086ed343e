/*
 * Runs the two in-game boosters, a bomb and a shield, and shows or hides their buttons. BoomClick
 * hides the buttons and spawns 30 explosions at random delays. It damages every Enemy and Stone
 * found at that moment, and EndBoom brings the buttons back two seconds later. InviClick raises
 * the shield, and StartInvi keeps ItemManager.isInvi true for 10 seconds plus 2 per owned card.
 * The shared checkShow flag is set by ShowItem and cleared by HiddenItem; it decides whether the
 * end of each effect resets Time.timeScale.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class ItemInGamePlay : Singleton<ItemInGamePlay>
{
	public GameObject objBoom;
	public Image imgBomb;
	public Image imgShield;
	public Sprite[] sprBomb;
	public Sprite[] sprShield;
	public GameObject objInvisiable;
	public GameObject objShied;
	public GameObject objShieldBasic;
	public GameObject objShieldElemental;
	private bool checkClick;
	private bool checkShow;
	private void Start()
	{
		ShowItem();
	}
	public void BoomClick()
	{
		Debug.Log("Bomb");
		DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
		PlayerController.Instance.psEBomb.Stop(true);
		ItemManager.activeBoom = false;
		AchivermentManager.coutBoosterUse++;
		Singleton<AchivermentManager>.Instance.UpdateData();
		ItemManager.isInvi = true;
		Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_BOMB);
		UIGameplay.instance.mCamera.ShakeCamera();
		UIRewardAll.instance.Vibrate(1);
		// Explosions land at random x in -3.4 to 3.4 and y in -4 to 6, spread over the first 1.5
		// seconds.
		for (int i = 0; i < 30; i++)
		{
			StartCoroutine(CreateBoom(UnityEngine.Random.Range(0f, 1.5f)));
		}
		// Only objects present now are hit; anything spawned during the random delays is not in
		// these arrays.
		Enemy[] enemies = UnityEngine.Object.FindObjectsOfType<Enemy>();
		Stone[] stones = UnityEngine.Object.FindObjectsOfType<Stone>();
		for (int j = 0; j < enemies.Length; j++)
		{
			StartCoroutine(DestroyEnemy(UnityEngine.Random.Range(0f, 1f), enemies[j]));
		}
		for (int k = 0; k < stones.Length; k++)
		{
			StartCoroutine(DestroyStone(UnityEngine.Random.Range(0f, 1f), stones[k]));
		}
		HiddenItem();
		// checkShow is set back to true right after HiddenItem cleared it. EndBoom therefore
		// restores slow motion unless HiddenItem runs again within the two seconds.
		checkShow = true;
		StartCoroutine(EndBoom());
	}
	private IEnumerator DestroyEnemy(float delayTime, Enemy ene)
	{
		yield return new WaitForSeconds(delayTime);
		// Boss damage percent starts at 5 and with n cards becomes 5 + 1 + n, e.g. 2 cards give 8.
		// It uses the same card count that lengthens the shield.
		float bossDamagePercent = 5f;
		int cardOwned = DecodeData.Get(GAMESTATE.CARD_SHEILD_TIME, 0);
		if (cardOwned != 0)
		{
			bossDamagePercent += 1 + cardOwned;
		}
		ene.TakeDamageByLazer(1000f, bossDamagePercent);
		yield break;
	}
	private IEnumerator DestroyStone(float delayTime, Stone ene)
	{
		yield return new WaitForSeconds(delayTime);
		ene.TakeDamageByLaser(1000f);
		yield break;
	}
	private IEnumerator CreateBoom(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		PoolUtils.Spawn("Explosion", new Vector3(UnityEngine.Random.Range(-3.4f, 3.4f), UnityEngine.Random.Range(-4f, 6f), 0f), Quaternion.identity);
		yield break;
	}
	private IEnumerator EndBoom()
	{
		// Slow motion is restored after 2 s only if the buttons were shown again meanwhile;
		// HiddenItem clears checkShow. A shield still up keeps the player invincible.
		yield return new WaitForSeconds(2f);
		if (checkShow)
		{
			Time.timeScale = ItemManager.rate_Slow_Motion;
		}
		ItemManager.isInvi = objShied.activeSelf;
		ShowItem();
		yield break;
	}
	/// <summary>
	/// The elemental effect starts only when an MGElementalShield instance exists and the shield
	/// type is not Normal.
	/// </summary>
	public void InviClick()
	{
		Debug.Log("Shield");
		DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
		ItemManager.activeInvi = false;
		AchivermentManager.coutBoosterUse++;
		Singleton<AchivermentManager>.Instance.UpdateData();
		objShied.SetActive(true);
		SelectShield();
		ItemManager.isInvi = true;
		StartCoroutine(StartInvi());
		if (MGElementalShield.instance != null && PlayerController.Instance.shieldType != ShieldType.Normal)
		{
			MGElementalShield.instance.Activate(true);
		}
	}
	/// <summary>
	/// Passes the basic or the elemental visual to ActivateOnlyOne, depending on whether the
	/// player's shieldType is Normal.
	/// </summary>
	public void SelectShield()
	{
		if (PlayerController.Instance.shieldType == ShieldType.Normal)
		{
			MGUtils.ActivateOnlyOne(objShieldBasic, new GameObject[]
			{
				objShieldBasic,
				objShieldElemental
			});
		}
		else
		{
			MGUtils.ActivateOnlyOne(objShieldElemental, new GameObject[]
			{
				objShieldBasic,
				objShieldElemental
			});
		}
	}
	/// <summary>
	/// checkShow is set first; the buttons then stay hidden while invincible or when timeScale is
	/// exactly 1. One shown button sits at x 0, and two sit at -150 and 150. Near a screen edge,
	/// the button on that side moves to the centre: with parent x at -2.5 the bomb goes to 0 and
	/// the shield stays at 150.
	/// </summary>
	public void ShowItem()
	{
		checkShow = true;
		if (ItemManager.isInvi)
		{
			return;
		}
		if (Time.timeScale == 1f)
		{
			return;
		}
		int shownCount = 0;
		if (ItemManager.activeBoom)
		{
			objBoom.SetActive(true);
			imgBomb.sprite = sprBomb[ItemManager.typeActiveBomb];
			shownCount++;
		}
		if (ItemManager.activeInvi)
		{
			objInvisiable.SetActive(true);
			MGDebug.Log(DevId.Hiep, "ItemManager.typeActiveInvi:" + ItemManager.typeActiveInvi);
			imgShield.sprite = sprShield[ItemManager.typeActiveInvi];
			shownCount++;
		}
		if (shownCount == 0)
		{
			return;
		}
		if (shownCount == 1)
		{
			objBoom.transform.localPosition = new Vector3(0f, 150f, 0f);
			objInvisiable.transform.localPosition = new Vector3(0f, 150f, 0f);
		}
		else
		{
			objBoom.transform.localPosition = new Vector3(-150f, 150f, 0f);
			objInvisiable.transform.localPosition = new Vector3(150f, 150f, 0f);
		}
		if (transform.parent.position.x <= -2.1f)
		{
			objBoom.transform.localPosition = new Vector3(0f, 150f, 0f);
		}
		if (transform.parent.position.x >= 2.1f)
		{
			objInvisiable.transform.localPosition = new Vector3(0f, 150f, 0f);
		}
	}
	public void HiddenItem()
	{
		checkShow = false;
		objBoom.SetActive(false);
		objInvisiable.SetActive(false);
	}
	/// <summary>
	/// Shield time is 10 seconds plus 2 per owned card, e.g. 3 cards give 16. The DownTimeShield
	/// countdown gets the same value only when cards are owned. WaitForSeconds runs on scaled time,
	/// so slow motion stretches the real duration.
	/// </summary>
	private IEnumerator StartInvi()
	{
		float invisibleTime = 10f;
		int cardOwned = DecodeData.Get(GAMESTATE.CARD_SHEILD_TIME, 0);
		if (cardOwned != 0)
		{
			invisibleTime += cardOwned * 2;
			DownTimeShield downTimeShield = gameObject.GetComponentInChildren<DownTimeShield>();
			if (downTimeShield != null)
			{
				downTimeShield.timeShield = invisibleTime;
			}
		}
		yield return new WaitForSeconds(invisibleTime);
		ItemManager.isInvi = false;
		objShied.SetActive(false);
		if (checkShow)
		{
			Time.timeScale = ItemManager.rate_Slow_Motion;
		}
		yield break;
	}
	/// <summary>
	/// Deactivating the object stops its coroutines, so StartInvi and EndBoom would never reset the
	/// flag; it is cleared here instead.
	/// </summary>
	private void OnDisable()
	{
		if (ItemManager.isInvi)
		{
			ItemManager.isInvi = false;
		}
	}
}
