/*
 * Controls the event hub scene, switching between main, leaderboard, exchange and in-app panels
 * through gamestatus, which Back uses to return to main or leave for Home. The event coin balance
 * is kept in Acoin and persisted under "coin" plus the event name. Purchases, free video coins,
 * shop exchanges (via reload) and UpdateEventCoin all write it and refresh framecoin. OnEnable
 * reads the stored level and coins, picks the level frame or the end-of-event gift panel from
 * TimeEvent.status, then builds the main panel. A free-coin button is gated by a countdown
 * persisted in PlayerPrefs as a binary timestamp.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Firebase.Analytics;
using TordeFen;

public class Manager : Singleton<Manager>
{

	enum GameStatus { Main, LeaderBoard, Exchange, Iap };

	/// <summary>
	/// Defaults to Main, the first enum member, and MainEnable also sets it.
	/// </summary>
	GameStatus gamestatus;
	public GameObject Main, Exchange, Leadboard, Levelframe, GiveGift, Iap;
	public Text framecoin, GiftCoin, GifCrystal, Title;
	public Text[] pricepack;
	string levelevent;
	public int Acoin;
	int CurrentLevel;
	GameObject soundclick;
	public Image levelframe;
	public Text ProcessGame, RewardLevel, RewardWave;
	public GameObject fxEvent;
	public TopEvent[] topeventleader, topeventMain = new TopEvent[3];
	public TopEvent user;

	public ExchangeAward[] exchange;
	public Vector2[] ListAward = new Vector2[15];

	/// <summary>
	/// Store SKUs ordered by price. OnpenIap reads them by the same index as pricepack, so
	/// pricepack may hold at most five labels.
	/// </summary>
	string[] skuPack = new string[5] { "ecoin199","ecoin499","ecoin999","ecoin1999","ecoin4999"};
	/// <summary>
	/// Rank rewards, read at entry rank-1: rank 1 earns 100000 gold and 100 crystals, and rank 20
	/// earns 1000 and 1. Ranks must be between 1 and 20.
	/// </summary>
	int[] goldReward = new int[20] { 100000, 50000, 30000, 20000, 15000, 10000, 9000, 8000, 7000, 6000, 5000, 5000, 4000, 4000, 3000, 3000, 2000, 2000, 1000, 1000 };
	int[] crystalReward = new int[20] { 100, 50, 30, 20, 15, 10, 9, 8, 7, 6, 5, 5, 4, 4, 3, 3, 2, 2, 1, 1 };

	[Header("Free Event Coin")]
	public Text txtFreeGold;
	public Button btnFreeCoin;
	public Text txtCountTime;
	int timeResetVideo = 300;//5 minutes
	/// <summary>
	/// timeRemainVideo is the moment the free-coin button unlocks, and countDownVideo is that
	/// moment minus now. isSetFreeGold turns true once the button has been unlocked.
	/// </summary>
	DateTime timeRemainVideo;
	TimeSpan countDownVideo;
	bool isSetFreeGold;
    private DateTime timeWaittingQuest;
    private TimeSpan countWaitting;
	void OnEnable()
	{
		TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.HideFloatAds();
		levelevent=DecodeData.Get("Level"+GAMESTATE.nameEvent,0).ToString();
		Acoin=DecodeData.Get("coin"+GAMESTATE.nameEvent,0);
		Debug.Log(TimeEvent.status+"sTatus"+GAMESTATE.CheckClamGive);
        if (TimeEvent.status == 2)
        {


            GiveGift.SetActive(false);
            Levelframe.SetActive(true);

        }
        else if (TimeEvent.status == 3)
        {
			GiveGift.SetActive(true);
            Levelframe.SetActive(false);
            // CheckClamGive selects the gift panel: 0 hides the amounts with a good-luck title, 1
            // shows the rank reward, and 2 hides the amounts as already given.
            if (GAMESTATE.CheckClamGive == 0)
            {


                GifCrystal.gameObject.SetActive(false);
                GiftCoin.gameObject.SetActive(false);
                Title.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("ev_goodluck");

            }
            else if (GAMESTATE.CheckClamGive == 1)
            {
                Debug.Log(GAMESTATE.rank + "");
                GiftCoin.text = goldReward[GAMESTATE.rank - 1].ToString();
                GifCrystal.text = crystalReward[GAMESTATE.rank - 1].ToString();
                Title.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("title_reward");
            }

            else if (GAMESTATE.CheckClamGive == 2)
            {
                GifCrystal.gameObject.SetActive(false);
                GiftCoin.gameObject.SetActive(false);
                Title.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("ev_givegift");

            }

        }
		// Runs for every status, so the main panel reflects the freshly read coins and level.
		MainEnable();


	}


	void Start()
	{
        SoundManager.instance.PlayMenuMusicBg();
        CheckAvaiableQuest();
		txtFreeGold.text = "Get FREE Starfish";
        if (GameObject.Find("SoundClick") != null)
		{
			soundclick = GameObject.Find("SoundClick");

		}

		int coin=	DecodeData.Get("coin"+GAMESTATE.nameEvent,0);
		int lv=DecodeData.Get("Level"+GAMESTATE.nameEvent,0);
		// Sends the stored coin count and event level to the server when the scene starts.
		DungRequestBehaviour.mPushEvent.Request(coin,lv);

		UpdateTime();

		//ClaimButton
		btnFreeCoin.interactable = false;
		// A zero or negative countdown unlocks the button at once. This includes the first run,
		// when no timestamp is stored.
		if (countDownVideo.TotalSeconds <= 0)
		{
			txtCountTime.text = string.Empty;
			btnFreeCoin.interactable = true;
		}
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Back();
		}

		// While the button is locked, the countdown is recomputed from the time source each frame
		// and shown as hh:mm:ss. Once it runs out, the button unlocks and isSetFreeGold stops
		// further ticking until FreeGoldDone clears it.
		if (!isSetFreeGold && countDownVideo.TotalSeconds > 0)
		{
			countDownVideo = timeRemainVideo - Singleton<TimeFromToGoogle>.Instance.Now();
			txtCountTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", countDownVideo.Hours,
			                                  countDownVideo.Minutes,
			                                  countDownVideo.Seconds);
		}
		else
		{
			btnFreeCoin.interactable = true;
			txtCountTime.text = string.Empty;
			isSetFreeGold = true;
		}
	}


	public void Back()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);

		// Escape and the back button share this method. From main it leaves for Home, from any
		// sub-panel it returns to main, and leaving Exchange also re-reads the stored coin
		// balance.
		if (gamestatus == (GameStatus.Main))	
		{
			Singleton<WaitScene>.Instance.LoadScene("Home");
			
		}
		
		else if (gamestatus == GameStatus.Exchange)
		{
			gamestatus = GameStatus.Main;
			Acoin=DecodeData.Get("coin"+GAMESTATE.nameEvent,0);
			Main.SetActive(true);
			Exchange.SetActive(false);
			fxEvent.SetActive(true);
		}
		else if (gamestatus == GameStatus.LeaderBoard)
		{
			gamestatus = GameStatus.Main;
			Leadboard.SetActive(false);
			fxEvent.SetActive(true);
			Main.SetActive(true);
		}
		else if (gamestatus == GameStatus.Iap)
		{
			gamestatus = GameStatus.Main;
			Iap.SetActive(false);
			Main.SetActive(true);
			fxEvent.SetActive(true);
		}
	}
	public void ClamGiveEvent()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        GifCrystal.gameObject.SetActive(false);
        GiftCoin.gameObject.SetActive(false);
        Title.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("ev_givegift");
        GAMESTATE.CheckClamGive = 2;
        
        // The claim request's callback is empty; the gold and crystal below are granted locally at
        // once, with amounts taken from the rank tables.
        DungRequestBehaviour.mClaimAwardEvent.RequestAwardEvent((bool callback) =>
        {

            
        });

	

        Singleton<GoldInapp>.Instance.UpdateGold(goldReward[GAMESTATE.rank - 1], CollectGold.Event);
        Singleton<GoldInapp>.Instance.UpdateCrystal(crystalReward[GAMESTATE.rank - 1], CollectCrystal.Event);

    }

    public void OnpenIap()
    {
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        gamestatus = GameStatus.Iap;
        Main.SetActive(false);
        Exchange.SetActive(false);
        Leadboard.SetActive(false);
        Iap.SetActive(true);
        fxEvent.SetActive(false);
        // Labels whose price lookup returns null keep their previous text.
        for (int i = 0; i < pricepack.Length; i++)
        {
            if (Singleton<InAppManager>.Instance.GetPrice(skuPack[i]) != null)
            {
	            pricepack[i].text= Singleton<InAppManager>.Instance.GetPrice(skuPack[i]);
            }

        }

    }
	public void inappp(int acoin)
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        string packnname;
        // Maps a coin amount to its SKU, for example 2000 to ecoin499; any other amount returns
        // without buying.
        if (acoin==400)
		{
            packnname = "ecoin199";

		}
		else if (acoin==2000)
		{
            packnname = "ecoin499";
		}
		else if (acoin==5000)
		{
            packnname = "ecoin999";
		}
		else if (acoin==12000)
		{
            packnname = "ecoin1999";
		}
		else if (acoin==40000)
		{
            packnname = "ecoin4999";
        }
        else
        {
            return;
        }
        
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
            SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet));
            return;
        }

		Singleton<InAppManager>.Instance.PurchaseProduct(packnname, 100, IapStatus.Event, (PurchaseCallBack succsess) => {
            if (succsess.success == true)
            {
                // Adds to the stored balance, not the in-memory Acoin, then saves and shows the
                // sum.
                Acoin = DecodeData.Get("coin" + GAMESTATE.nameEvent, 0) + acoin;
                DecodeData.Set("coin" + GAMESTATE.nameEvent, Acoin);
                framecoin.text = Acoin.ToString();
        
                FirebaseAnalytics.LogEvent("IappEvent" + packnname, "Play_Event", 0);

            }
            else
            {
                // A cancelled purchase closes silently, and other failures show the payment-failed
                // message.
                if (succsess.cancel)
                {
                    return;
                }
                else
                {
                    SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_payment_fail));
                }
            }
        },true);

	}



	public void ButtonGiveGift()
	{

		PlayerPrefs.SetInt("CheckEvent", 1);
		GAMESTATE.awardevent = null;
	}

	public void MainEnable()
	{
		framecoin.text = Acoin.ToString();
		gamestatus = GameStatus.Main;
		CurrentLevel = DecodeData.Get("Level" + GAMESTATE.nameEvent, 1);
		// The level is capped at 20 for the progress bar. For example, level 7 fills 0.35, shows
		// "7/20" and reads ListAward[6], so ListAward needs an entry for each level shown.
		if (CurrentLevel > 20) { CurrentLevel = 20;}

		levelframe.fillAmount = CurrentLevel / 20f;
		ProcessGame.text = CurrentLevel + "/20";
		RewardLevel.text = ListAward[CurrentLevel - 1].x + "";
		RewardWave.text = ListAward[CurrentLevel - 1].y + "";
		Debug.Log(GAMESTATE.EV.Count);
		for (int i = 0; i < 3; i++)
		{
			// At most three top entries are shown; rows are only activated here, never hidden.
			if (i < GAMESTATE.EV.Count)
			{
				topeventMain[i].gameObject.SetActive(true);
			}
		}
	}


	public void StartEventGame()
	{
		// If DownloadAll returns true, the start waits for the bundle download, and a successful
		// callback calls this method again. A false return goes straight on to the scene load.
		if (MGLoadBundle.DownloadAll((bool success) =>
		{
			if (success)
				StartEventGame();
		}))
			return;

        Singleton<AnalysticManager>.Instance.PlayEvent(CurrentLevel);

        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        // Analytics above gets the capped CurrentLevel, while the scene level is read uncapped
        // from storage.
        GameManager.levelScene = DecodeData.Get("Level" + GAMESTATE.nameEvent, 1);
		Singleton<WaitScene>.Instance.LoadScene("LoadingEvent");

	}
	public void ButtonLeaderBoard()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        gamestatus = GameStatus.LeaderBoard;
		Leadboard.SetActive(true);
		Main.SetActive(false);
		Exchange.SetActive(false);
		Iap.SetActive(false);
		LeaderBoardEnable();
		fxEvent.SetActive(false);
	}
	public void ButtonExchange()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        gamestatus = GameStatus.Exchange;
		Leadboard.SetActive(false);
		Main.SetActive(false);
		Iap.SetActive(false);
		Exchange.SetActive(true);
		ExchangeEnable();
		fxEvent.SetActive(false);
	}

	public void LeaderBoardEnable()
	{
		int count = GAMESTATE.EV.Count;
		// Up to 50 rows are activated, one per GAMESTATE.EV entry, so topeventleader must hold
		// that many.
		for (int a = 0; a < 50; a++)
		{
			if (a < count) { topeventleader[a].gameObject.SetActive(true);  }
		}
		user.Name.text = GAMESTATE.name;
		user.Acoin.text = Acoin.ToString();
		user.Level.text = levelevent;
		Singleton<FBAvatarDownloader>.Instance.DownloadAvatar(user.Avatar, GAMESTATE.user_id);
	}

	public void ExchangeEnable()
	{
		Debug.Log(Acoin);
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
		int count=exchange.Length;
		for (int i = 0; i < count; i++)
		{
			// Each slot gets the current balance before reload, which sets it again and runs every
			// slot's review.
			exchange[i].currentAcoin=Acoin;

		}
		reload(Acoin);
	}



	public void reload(int Acoin)
	{
		
		this.Acoin=Acoin;
		framecoin.text=Acoin.ToString();
		int count=exchange.Length;
		for (int i = 0; i < count; i++)
		{
			exchange[i].currentAcoin=Acoin;
			exchange[i].review();

		}
	}

	public void UpdateEventCoin(int acoin)
	{
		// Builds on the in-memory Acoin rather than the stored value, then persists the sum.
		Acoin += acoin;
		DecodeData.Set("coin" + GAMESTATE.nameEvent, Acoin);
		framecoin.text = Acoin.ToString();
	}

    public void CheckAvaiableQuest()
    {
        timeWaittingQuest = Singleton<ItemManager>.Instance.ReadTimestamp("TimeWaittingQuest", Singleton<TimeFromToGoogle>.Instance.Now());
        countWaitting = timeWaittingQuest - Singleton<TimeFromToGoogle>.Instance.Now();
        // The quest is available once the stored wait time is no longer in the future.
        if (countWaitting.TotalSeconds > 0)
        {
            ItemManager.isQuestAvaiable = false;

        }
        else
        {
            ItemManager.isQuestAvaiable = true;
        }
    }

	public void ClickTryNowBomb()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
		// Sets static try-now state (bomb active, bomb type 1, level 0, start ship 0, try-now ship
		// 1) before loading the Loading scene.
		ItemManager.isTryNowEvent = true;
		ItemManager.activeBoom = true;
		ItemManager.typeActiveBomb = 1;
		GameManager.levelScene = 0;
		ItemManager.startShip = 0;
		ItemManager.shipTryNow = 1;
		Singleton<WaitScene>.Instance.LoadScene("Loading");
	}

	public void ClickTryNowShield(int item)
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
		ItemManager.isTryNowEvent = true;
		ItemManager.activeInvi = true;
		// Same as the bomb try-now, but activates invincibility with the caller's item type.
		ItemManager.typeActiveInvi = item;
		GameManager.levelScene = 0;
		ItemManager.startShip = 0;
		ItemManager.shipTryNow = 1;
		Singleton<WaitScene>.Instance.LoadScene("Loading");
	}

	#region Countdown
	void UpdateTime()
	{
		timeRemainVideo = ReadTimestamp("CountDownFreeEvent", Singleton<TimeFromToGoogle>.Instance.Now());
		countDownVideo = timeRemainVideo - Singleton<TimeFromToGoogle>.Instance.Now();		
	}

	private DateTime ReadTimestamp(string key, DateTime defaultValue)
	{
		// Timestamps are stored as DateTime.ToBinary strings. The default "0" returns
		// defaultValue, and FromBinary restores any other stored value.
		long temp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		if (temp == 0)
		{
			return defaultValue;
		}
		else
		{
			return DateTime.FromBinary(temp);
		}
	}

	void WriteTimestamp(string key, DateTime time)
	{
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}
	#endregion

	#region Free Gold
	public void ClickFreeGold()
	{
		//Clicked
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);

		//Analystic
		Singleton<AnalysticManager>.Instance.VideoPopupClick("FreeCoin");

		// FreeGoldDone is created here and handed to the video-ad call as the reward routine.
		Singleton<IronSourceManager>.Instance.ShowVideoAds(FreeGoldDone());
	}

	IEnumerator FreeGoldDone()
	{
		yield return new WaitForSeconds(0.2f);
		Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);
		Singleton<AnalysticManager>.Instance.VideoWatched("FreeCoin");
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_DAILYTASK_START, false);

		//Quest
		timeRemainVideo = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(timeResetVideo);
		WriteTimestamp("CountDownFreeEvent", timeRemainVideo);
		isSetFreeGold = false;
		UpdateTime();
		DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 37);

		// Random.Range with int arguments excludes the upper bound, so 5 to 10 coins are granted.
		int coinRandom = UnityEngine.Random.Range(5, 11);

		//Lock button
		btnFreeCoin.interactable = false;

		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY, false);		

		// Adds to the stored balance, saves it, and syncs Acoin and the label.
		int coinCurrent = DecodeData.Get("coin" + GAMESTATE.nameEvent, 0) + coinRandom;
		DecodeData.Set("coin" + GAMESTATE.nameEvent, coinCurrent);
		Acoin = coinCurrent;
		framecoin.text = coinCurrent.ToString();
		UIRewardAll.instance.ShowItem(new int[] { (int)TypeRewardAll.COIN_EVENT }, new int[] { coinRandom });
	}
	#endregion
		
}
