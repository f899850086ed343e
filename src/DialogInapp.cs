/*
 * Runs the shop popup: Start lays out tabs and packs from device type, subscription ownership,
 * best-sale state and player level, then Show opens one of four tabs, each tab click hiding the
 * other groups and swapping tab sprites. Free gold comes from a rewarded video: ClickFreeGold
 * hands the FreeGoldDone coroutine to the ad manager, and the coroutine grants gold and stores a
 * cooldown timestamp in PlayerPrefs. UpdateTime and Update turn that timestamp into a countdown
 * and re-enable the button when it ends. The static ItemManager.isDialogInappShow flag is set in
 * Start and cleared in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TordeFen;
using Localization;

public class DialogInapp : SingletonPopup<DialogInapp>
{
    public GridLayoutGroup groupTab;
    public RectTransform rectCrystal, rectGold, rectMisc, rectPack;
    private Vector3 savePosition;
    public Button btnGold, btnPack, btnItem, btnCrystal;
    public Sprite sprSelect, sprUnSelect;

    //Gold
    public Text txtCountVideo;
    public Button btnFreeGold;
    public Animator animFreeGold;
    public Text txtContentFreeGold;
    private int gold;
    private int maxGold;
    private int finalMaxGold;
    private int finalMinGold;
    private int minGold;
    public GameObject fxReceiveGold;
    public Text txtGoldReceive;

    //Time watch Free Gold
    DateTime timeRemainVideo;
    /// <summary>
    /// Time left until free gold can be claimed again; zero or negative means the button may be
    /// enabled.
    /// </summary>
    TimeSpan countDownVideo;
    /// <summary>
    /// Set once Update has enabled the free gold button, so it stops recomputing the countdown;
    /// FreeGoldDone clears it so a new countdown starts.
    /// </summary>
    private bool isSetFreeGold;
    /// <summary>
    /// VIP point thresholds, read at index ItemManager.vip to work out how many points the next VIP
    /// level still needs.
    /// </summary>
    public int[] _pointVipMax = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 1500, 2000 };
    public List<RectTransform> rectInapp;

    public GameObject groupCoins;
    public GameObject groupPacks;
    public GameObject groupItems;
    public GameObject groupCrystal;

    public GameObject gobShow;
    public bool checkShow;

    public Image imgGold, imgPack, imgItem, imgCrystal;

    public Button btnRestore;

    public GameObject banner;
    private int goldIndex;
    /// the footer where player can go to another scene
    public GameObject firstBanner;
    /// the footer where player can make additional wallet
    public GameObject secondBanner;
    /// text on additional wallet footer
    public Text txtSecondBanner;
    /// store the real-time vip points of the player
    private int vipPoint;
    public RectTransform rectTrans;
    public RectTransform rectListScroll;

    public RectTransform[] scrollItem;
    public GridLayoutGroup gridCrystal;
    public GridLayoutGroup gridGold;
    public GridLayoutGroup gridMisc;
    public GridLayoutGroup gridPack;

    [Header("BEST SALE")]
    public GameObject packCrystal;
	public GameObject packTicket;
	public GameObject packEpic;

	public GameObject notiBestSaleMisc;
	public GameObject notiBestSaleCrystal;
	public GameObject packTicketNormal;
	public GameObject packTicketSale;
    public GameObject packGold1;
    public GameObject packGold2;

    [Header("Subscription")]
    public GameObject packSubCrystal;
    public GameObject packSubGold;
    public GameObject packSubLegendary;


    void Start()
    {
        // A gold pack switch of 0 hides both gold packs.
        if (ItemManager.on_off_gold_pack == 0)
        {
            packGold1.SetActive(false);
            packGold2.SetActive(false);
        }
        // On iPhone X the panel and list move up by 70 units and each scroll item grows 200 units
        // taller.
        if (ItemManager.isIphoneX)
        {
            rectTrans.localPosition -= new Vector3(0, 70, 0);
            rectListScroll.localPosition -= new Vector3(0, 70, 0);
            for (int i = 0; i < scrollItem.Length; i++)
            {
                scrollItem[i].sizeDelta += new Vector2(0, 200);
            }
        }
        if (ItemManager.isIpad)
        {
            groupTab.cellSize = new Vector2(236, 64);
            rectCrystal.localScale = new Vector2(1.2f, 1.2f);
            rectGold.localScale = new Vector2(1.1f, 1.1f);
            rectMisc.localScale = new Vector2(1.2f, 1.2f);
            rectPack.localScale = new Vector2(1.1f, 1.1f);
        }

		if (ClientSubscriptionManager.showSubscription != SubscriptionState.Nothing)
		{
			// A subscription pack appears once it has been shown before or after enough play days
			// (1 for gold, 3 for crystal, 5 for legendary), and only while its own ownership pref
			// is still 0.
			if (PlayerPrefs.GetInt("FirstShow" + SubscriptionState.GoldenSubscription.ToString()) == 1
                || Singleton<ItemManager>.Instance.GetDayTotalPlay() >= 1)
            {
                if (PlayerPrefs.GetInt("Golden_Subscription") == 0)
                {
                    packSubGold.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("FirstShow" + SubscriptionState.CrystalSubcription.ToString()) == 1 
                || Singleton<ItemManager>.Instance.GetDayTotalPlay() >= 3)
            {
                if (PlayerPrefs.GetInt("Crystal_Subcription") == 0)
                {
                    packSubCrystal.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("FirstShow" + SubscriptionState.LegendarySubscription.ToString()) == 1
                || Singleton<ItemManager>.Instance.GetDayTotalPlay() >= 5)
            {
                if (PlayerPrefs.GetInt("Legendary_Subscription") == 0)
                {
                    packSubLegendary.SetActive(true);
                }
            }
		}
        // Each call moves one pack to an end, so the last call wins: placed first, the order
        // becomes legendary, crystal, gold; placed last, it becomes gold, crystal, legendary.
        if (ItemManager.position_subscription_shop == 0)
        {
            packSubGold.GetComponent<RectTransform>().SetAsFirstSibling();
            packSubCrystal.GetComponent<RectTransform>().SetAsFirstSibling();
            packSubLegendary.GetComponent<RectTransform>().SetAsFirstSibling();
        }
        else
        {
            packSubGold.GetComponent<RectTransform>().SetAsLastSibling();
            packSubCrystal.GetComponent<RectTransform>().SetAsLastSibling();
            packSubLegendary.GetComponent<RectTransform>().SetAsLastSibling();
        }

		if (ItemManager.packBestSaling != 0)
		{
			// Values 1, 7, 8, 9 and 10 show the crystal pack, 3 swaps the normal ticket pack for
			// the best-sale one, and 5 shows the epic pack. The tab notice appears only until a
			// best-sale tab has been clicked, and any other value shows nothing.
			switch (ItemManager.packBestSaling)
			{
				case 1:
                    packCrystal.SetActive(true);
                    if (!ItemManager.isClickTabBestSale)
                    {
						notiBestSaleCrystal.SetActive(true);
                    }
                break;
                case 7:
                    packCrystal.SetActive(true);
                    if (!ItemManager.isClickTabBestSale)
                    {
                        notiBestSaleCrystal.SetActive(true);
                    }
                    break;
                case 8:
                    packCrystal.SetActive(true);
                    if (!ItemManager.isClickTabBestSale)
                    {
                        notiBestSaleCrystal.SetActive(true);
                    }
                    break;
                case 10:
                    packCrystal.SetActive(true);
                    if (!ItemManager.isClickTabBestSale)
                    {
                        notiBestSaleCrystal.SetActive(true);
                    }
                    break;
                case 9:
                    packCrystal.SetActive(true);
                    if (!ItemManager.isClickTabBestSale)
                    {
                        notiBestSaleCrystal.SetActive(true);
                    }
                    break;
				case 3:
                    packTicket.SetActive(true);
					packTicketNormal.SetActive(false);
                    if (!ItemManager.isClickTabBestSale)
                    {
						notiBestSaleMisc.SetActive(true);
                    }
				break;
				case 5:
                    packEpic.SetActive(true);
                    if (!ItemManager.isClickTabBestSale)
                    {
						notiBestSaleMisc.SetActive(true);
                    }
				break;
			}
		}

		// ItemSale value 4 replaces the normal ticket pack with the sale ticket pack.
		if (PlayerPrefs.GetInt("ItemSale") == 4)
        {
			packTicketSale.SetActive(true);
			packTicketNormal.SetActive(false);
		}

		// Example: a 1080x2160 screen gives 2.0 and lowers each scroll item's bottom by 160, while
		// 1080x1920 gives about 1.78 and is left alone.
		float _whRatio = (float)Screen.height / (float)Screen.width;

        if (_whRatio > 1.8f && _whRatio < 2.16f)
        {
			for (int i = 0; i < scrollItem.Length; i++)
			{
                scrollItem[i].SetBottom(scrollItem[i].GetBottom() - 160);
			}
		}

        ItemManager.isDialogInappShow = true;
        CrossAdsManager.Instance.HideFloatAds();
        savePosition = this.transform.position;
        btnGold.onClick.AddListener(HandClickCoins);
        btnPack.onClick.AddListener(HandClickPacks);
        btnItem.onClick.AddListener(HandClickItems);
        btnCrystal.onClick.AddListener(HandClickCrystal);
        // Must run before the free gold check below, which reads the countDownVideo value computed
        // here.
        UpdateTime();

        //Xử lý video với các nhiệm vụ
        if (DailyQuestManager.isGoVideo)
        {
            DailyQuestManager.isGoVideo = false;
        }

        //Xử lý Free gold bằng video
        btnFreeGold.interactable = false;
        animFreeGold.enabled = false;
        if (countDownVideo.TotalSeconds <= 0)
        {
            txtCountVideo.text = string.Empty;
            btnFreeGold.interactable = true;
            animFreeGold.enabled = true;
        }
       
        // From level 8 on, VIP 0 shows the first banner, VIP 1 to 11 show the second banner with
        // the points still needed, and VIP 12 or more hide the banner.
        if (DecodeData.Get(GAMESTATE.LEVEL, 0) >= 8)
        {
            banner.SetActive(true);
            firstBanner.SetActive(true);
            if (DecodeData.Get(GAMESTATE.VIP, 0) >= 1)
            {
                banner.SetActive(false);
                firstBanner.SetActive(false);
                if (DecodeData.Get(GAMESTATE.VIP, 0) < 12)
                {
                    banner.SetActive(true);
                    secondBanner.SetActive(true);
                    vipPoint = DecodeData.Get(GAMESTATE.VIP_POINT, 0);
                    Debug.Log(ItemManager.vip);
                    // Example: with ItemManager.vip at 2 and 3 VIP points, the threshold is 5, so
                    // the text asks for 2 points to reach VIP 3.
                    var pointsNeeded = _pointVipMax[ItemManager.vip] - vipPoint;
                    txtSecondBanner.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_need_x_vip_point_for_vip, pointsNeeded, (ItemManager.vip + 1));
                }
            }
        }
        // When the banner is visible, all four grids get 150 units of bottom padding below their
        // last row.
        if (banner.activeInHierarchy)
        {
            gridCrystal.padding.bottom = 150;
            gridGold.padding.bottom = 150;
            gridMisc.padding.bottom = 150;
            gridPack.padding.bottom = 150;
        }
        if (goldIndex == 0)
        {
            goldIndex = 1;
        }
        EndGameGoldManager egm = new EndGameGoldManager();
        int _level = DecodeData.Get(GAMESTATE.LEVEL, 0);
        // The level's gold reward is tripled, then integer division cuts it down to a whole
        // hundred, e.g. 1234 * 3 = 3702 becomes 3700.
        gold = egm.LevelToGoldReward(_level, 0, 10) * 3;
        gold = (gold / 100) * 100;
        //enter text value
        txtContentFreeGold.text = gold.ToString("n0");
    }

    void OnDestroy()
    {
        ItemManager.isDialogInappShow = false;
        // When the daily quest screen is open, its video reward info is refreshed as the shop
        // closes.
        if (ItemManager.isShowDailyQuest)
        {
            UIDailyQuest.instance.SetInfoVideoReward();
        }
        Debug.Log("Des");
    }

    void UpdateTime()
    {
        //Tính thời gian video hồi chiêu
        timeRemainVideo = ReadTimestamp("CountDownFreeGold", TimeFromToGoogle.Instance.Now());
        countDownVideo = timeRemainVideo - TimeFromToGoogle.Instance.Now();
    }

    DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        // The stamp is stored as a DateTime.ToBinary number in string form, and "0" means none was
        // saved. A stored value that is not a number makes Convert.ToInt64 throw.
        Int64 temp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if (temp == 0)
        {
            return defaultValue;
        }
        return DateTime.FromBinary(temp);
    }

    void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }

    void ChangeImageSelect(int idTab)
    {
        // Every tab is reset to the unselected sprite first, so an id outside 0 to 3 leaves all
        // four tabs unselected.
        DisableAllImgTab();
        switch (idTab)
        {
            case 0:
                imgGold.sprite = sprSelect;
                break;
            case 1:
                imgPack.sprite = sprSelect;
                break;
            case 2:
                imgItem.sprite = sprSelect;
                break;
            case 3:
                imgCrystal.sprite = sprSelect;
                break;

            default:
                break;
        }
    }

    void DisableAllImgTab()
    {
        imgGold.sprite = sprUnSelect;
        imgPack.sprite = sprUnSelect;
        imgItem.sprite = sprUnSelect;
        imgCrystal.sprite = sprUnSelect;
    }

    public void Show(int indexShow = 0, bool overlay = true)
    {
        checkShow = true;
        gobShow.SetActive(true);

        // Indexes 0 to 3 open the coins, packs, items or crystal tab; any other value opens the
        // popup with no tab group active.
        if (indexShow == 0)
        {
            HandClickCoins();
        }
        if (indexShow == 1)
        {
            HandClickPacks();
        }
        if (indexShow == 2)
        {
            HandClickItems();
        }
        if (indexShow == 3)
        {
            HandClickCrystal();
        }

        if (ItemManager.isHome) Singleton<HomeController>.Instance.CheckShowAvatar(false);

        // Hands off to the Show overload with a null first argument and the same overlay flag.
        Show(null, overlay);
    }

    public void OnClickNo()
    {
        Hide();
    }

    void HandClickCoins()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        DeactiveAll();
        groupCoins.SetActive(true);

        ChangeImageSelect(0);
        //Analystic 
        Singleton<AnalysticManager>.Instance.VideoPopupShow("FreeGold");
    }

    void HandClickPacks()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        DeactiveAll();
        ChangeImageSelect(1);
        groupPacks.SetActive(true);
    }

    void HandClickItems()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // Opening the items tab counts as having seen the best sale whatever the best-sale value
        // is, so notices are not shown again for the rest of the session.
        ItemManager.isClickTabBestSale = true;
        if (notiBestSaleMisc.activeInHierarchy)
        {
            notiBestSaleMisc.SetActive(false);
        }
        DeactiveAll();
        ChangeImageSelect(2);
        groupItems.SetActive(true);
    }

    void HandClickCrystal()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);

        // The best-sale values that show the crystal pack (1, 7, 8, 9 and 10) clear its notice here.
        if (ItemManager.packBestSaling == 1 || ItemManager.packBestSaling == 7 || ItemManager.packBestSaling == 8
            || ItemManager.packBestSaling == 9 || ItemManager.packBestSaling == 10)
        {
            if (notiBestSaleCrystal.activeInHierarchy)
            {
                notiBestSaleCrystal.SetActive(false);
            }
            ItemManager.isClickTabBestSale = true;
        }
        DeactiveAll();
        ChangeImageSelect(3);
        groupCrystal.SetActive(true);
    }

    void DeactiveAll()
    {
        groupCrystal.SetActive(false);
        groupCoins.SetActive(false);
        groupPacks.SetActive(false);
        groupItems.SetActive(false);
    }

    #region Tab Gold

    public void ClickFreeGold()
    {
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);

        //Set Count Video Reward
        Singleton<ItemManager>.Instance.SetCountClickVideoReward();

        //AnalysticVideoAddCash
        Singleton<AnalysticManager>.Instance.VideoPopupClick("FreeGold");

        // IronSourceManager keeps this coroutine and starts it only when its rewarded-video event
        // fires; if no video is available it shows a message instead and no gold is granted.
        IronSourceManager.Instance.ShowVideoAds(FreeGoldDone());
    }

    System.Collections.IEnumerator FreeGoldDone()
    {
        //Is Rewarded
        yield return new WaitForSeconds(0.2f);
        // WaitForSeconds uses scaled time, and the rewarded-video handler sets Time.timeScale back
        // to 1 before starting this coroutine, so the waits elapse.
        Singleton<AnalysticManager>.Instance.VideoWatched("FreeGold");
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_DAILYTASK_START);
        ItemManager.isAnimGoldReceive = true;

        //VideoWatchedReward
        DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 37);
        // The gold is added with the cooldown stamp, before the animation, so leaving mid-animation
        // keeps both.
        timeRemainVideo = TimeFromToGoogle.Instance.Now().AddSeconds(GetCooldownFreeGold());
        WriteTimestamp("CountDownFreeGold", timeRemainVideo);
        Singleton<GoldInapp>.Instance.UpdateGold(gold, CollectGold.WatchVideoInShop);
        isSetFreeGold = false;
        UpdateTime();
        fxReceiveGold.SetActive(true);
        txtGoldReceive.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_get_gold_in_game, gold);

        //Log FB
        var dict = new System.Collections.Generic.Dictionary<string, object>();
        dict["fb_content_id"] = "Free Coin";
        FBManager.Instance.PutEventFB("TimesShowVideo", 100, dict);

        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);
        //Anim Text Coin
        yield return new WaitForSeconds(3.1f);
        // The button stays disabled after the effect, because Update only enables it again once
        // the new countdown has run out.
        btnFreeGold.interactable = false;
        animFreeGold.enabled = false;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY);
        ItemManager.isAnimGoldReceive = false;
        fxReceiveGold.SetActive(false);
    }

    void Update()
    {
        //Update time cho video
        if (!isSetFreeGold && countDownVideo.TotalSeconds > 0)
        {
            countDownVideo = timeRemainVideo - TimeFromToGoogle.Instance.Now();
            txtCountVideo.text = string.Format("{0:D2}:{1:D2}:{2:D2}", countDownVideo.Hours, countDownVideo.Minutes, countDownVideo.Seconds);
        }
        else
        {
            btnFreeGold.interactable = true;
            animFreeGold.enabled = true;
            txtCountVideo.text = string.Empty;
            isSetFreeGold = true;
        }
    }
    #endregion
    #region Tab Vip

    public void ClickGoVip()
    {
        ItemManager.isHome = false;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // The scene load is passed as the callback to Hide, so it starts after the popup has been
        // hidden.
        Hide(() =>
        {
            Singleton<WaitScene>.Instance.LoadScene("Vip");
        });
    }
    #endregion
	#region Tab Card

	public void ClickGoCard()
	{
        ItemManager.isHome = false;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide(() =>
        {
			Singleton<WaitScene>.Instance.LoadScene("Card");
        });
	}
	#endregion
    #region Tab Subscription

    public void ClickSubscription(int typeSub)
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // The int from the button is cast directly to SubscriptionState, so it must match one of
        // the enum's values.
        UiSubscription.Instance.Show((SubscriptionState)typeSub);
    }

    #endregion

    public void ClickRestorePurchase()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Singleton<InAppManager>.Instance.RestorePurchases();
    }

    int GetCooldownFreeGold()
    {
        // Cooldown grows with level: up to 25 gives 600 seconds, 26 to 50 gives 1200, 51 to 80
        // gives 1800, 81 to 120 gives 2400, and higher levels give 3000. At level 60, for example,
        // free gold is locked for 30 minutes.
        int countSecond = 600;
        if (DecodeData.Get(GAMESTATE.LEVEL, 0) <= 25)
        {
            countSecond = 600;
        }
        else if (DecodeData.Get(GAMESTATE.LEVEL, 0) > 25 && DecodeData.Get(GAMESTATE.LEVEL, 0) <= 50)
        {
            countSecond = 1200;
        }
        else if (DecodeData.Get(GAMESTATE.LEVEL, 0) > 50 && DecodeData.Get(GAMESTATE.LEVEL, 0) <= 80)
        {
            countSecond = 1800;
        }
        else if (DecodeData.Get(GAMESTATE.LEVEL, 0) > 80 && DecodeData.Get(GAMESTATE.LEVEL, 0) <= 120)
        {
            countSecond = 2400;
        }
        else
        {
            countSecond = 3000;
        }
        return countSecond;
    }
}
