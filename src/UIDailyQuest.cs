/*
 * Drives a daily-quest panel with six quest rows, three milestone rewards unlocked by how many
 * rows are claimed, and three rewards tied to how many videos were watched today. Start marks the
 * panel as shown, asks DailyQuestManager to check play time and fills both reward strips from
 * comma-separated config strings. LoadDataToUI then binds each row to its quest record and its
 * saved state. Each row's state lives in PlayerPrefs under PREF_CLAIM_ITEM_QUEST plus its 1-based
 * row number. Claiming a row sets that state to 2, pays 500 gold and reruns CheckComplete, which
 * counts state-2 rows to unlock the milestones. Milestone amounts are codes that GetReward turns
 * into gold, crystals or chests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Localization;
using TordeFen;

public class UIDailyQuest : MonoBehaviour
{
    /// <summary>
    /// Public static handle set in Awake, so it holds whichever panel instance awoke last.
    /// </summary>
    public static UIDailyQuest instance;
    /// <summary>
    /// Quest rows in display order. Row i (0-based) pairs with indexQuest[i] and with PlayerPrefs
    /// key suffix i+1.
    /// </summary>
    public List<QuestItem> listQuest;
    public Sprite sprBtnGo, sprBtnClaim, sprBtnDone;
    /// <summary>
    /// Milestone buttons for 1, 3 and 5 claimed rows. Their claimed flags are
    /// PREF_CLAIM_DAILY_QUEST followed by 1, 3 or 5.
    /// </summary>
    public Button btnClaimStep1, btnClaimStep3, btnClaimStep5;
    public Text[] txtQuestReward;
    public Image[] imgQuestReward;
    public GameObject vip;

    public Text txtQuestComplete;
    /// <summary>
    /// Progress markers. CheckComplete lights the first N markers for N claimed rows and animates
    /// the next one.
    /// </summary>
    public List<GameObject> questCompleted;
    /// <summary>
    /// Milestone reward codes, overwritten from config by SetInfoQuestReward. Traced through
    /// GetReward, these starting values pay 1000 gold, 1 crystal and (11 - 10) = 1 chest.
    /// </summary>
    int[] valueRewardQuest = {1000, 1, 11};
    /// <summary>
    /// 2 from VIP 10, else 1: multiplies the amount each reward code pays, not the code.
    /// </summary>
    int rewardTimes = 1;
    /// <summary>
    /// Shared quest table, looked up by 1-based quest id; this is why every lookup subtracts 1.
    /// </summary>
    List<DailyQuest> dailyQuest;
    /// <summary>
    /// Quest id for each row, in the order campaign, boss, endless, pvp, other, social. This order
    /// matches cases 1 to 6 in GetProgressByQuest and ClickClaimItemQuest.
    /// </summary>
    List<int> indexQuest;
    /// <summary>
    /// Destination code for each row, taken from its quest record and passed to GoToScene when a
    /// row in state 0 is clicked.
    /// </summary>
    public List<int> goScene;

    [Header("Video Progress")]
    public Image imgProgressVideo;
    /// <summary>
    /// Per-tier video widgets; index 0 to 2 matches valueRewardVideo and valueNumberVideo.
    /// </summary>
    public Button[] btnClaimVideo;
    public GameObject[] objWatchNow;
    public Text[] txtNumberVideo;
    public Text[] txtRewardVideo;
    public Image[] imgRewardVideo;
    public Sprite sprGold, sprCrystal, sprNormalChest;
    public Sprite sprEnableReward, sprDisableReward;

    /// <summary>
    /// Video tier rewards, replaced from config. Above 10 pays that much gold; 10 or below pays
    /// crystals. There is no chest code here, unlike GetReward.
    /// </summary>
    int[] valueRewardVideo = {1000, 2000, 1};
    /// <summary>
    /// Videos needed for each tier. SetInfoVideoReward picks the fixed day 1 to 3 tables below, or
    /// config values from day 4 on. The last entry also scales the progress bar.
    /// </summary>
    int[] valueNumberVideo = {1, 5, 10};
    int[] valueNumberVideoDay1 = {1, 4, 8};
    int[] valueNumberVideoDay2 = {1, 5, 10};
    int[] valueNumberVideoDay3 = {2, 6, 10};
    public Text txtVideoWatched;
    /// <summary>
    /// Source tags used when rewards are logged. ShowRewardDailyQuest sets both before GetReward
    /// reads them, so the x2 payout is tagged apart from the normal one.
    /// </summary>
    CollectGold collectGold;
    CollectCrystal collectCrystal;
    /// <summary>
    /// Set by OnApplicationPause and read by OpenTwitter to tell whether another app took focus
    /// after a URL was opened.
    /// </summary>
    bool mIsAppLeft;

    void Awake()
    {
        instance = this;
    }
	void Start ()
    {
        // Stays true while this panel exists; OnDestroy clears it.
        ItemManager.isShowDailyQuest = true;
        DailyQuestManager.instance.CheckTimePlay();
        // SetInfoQuestReward also sets rewardTimes, which every later milestone claim multiplies
        // by.
        SetInfoQuestReward();
        SetInfoVideoReward();
		LoadDataToUI ();
	}
    private void OnDestroy()
    {
        ItemManager.isShowDailyQuest = false;
    }
    public void LoadDataToUI()
    {
        // Both lists are rebuilt from scratch, so a repeat call doesn't append to earlier entries.
        dailyQuest = LoadDataJson.instance.listDailyQuest;
        indexQuest = new List<int>();
        goScene = new List<int>();
        // The order of these six adds decides which category each row shows.
        indexQuest.Add (DailyQuestManager.campain_Quest);
        indexQuest.Add (DailyQuestManager.boss_Quest);
        indexQuest.Add (DailyQuestManager.endless_Quest);
        indexQuest.Add (DailyQuestManager.pvp_Quest);
        indexQuest.Add (DailyQuestManager.other_Quest);
        indexQuest.Add (DailyQuestManager.social_Quest);

        // indexQuest always holds six entries, so listQuest must have at most six rows.
        for (int i = 0; i < listQuest.Count; i++) 
        {
            goScene.Add (dailyQuest [indexQuest [i] - 1].go);
            // The first five rows pass the require amount, formatted with group separators ("n0",
            // so 10000 shows as 10,000 in en-US), into the localized name. The sixth row's name
            // takes no argument.
            if (i < 5) 
            {
                listQuest [i].txtNameQuest.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue (dailyQuest [indexQuest [i] - 1].name, dailyQuest [indexQuest [i] - 1].require.ToString("n0"));
            }
            else 
            {
                listQuest [i].txtNameQuest.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue (dailyQuest [indexQuest [i] - 1].name);
            }
            
            // An unset key reads as 0, so a row with no saved state shows as go.
            switch (PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "" + (i+1))) 
            {
                case 0: // go
                    listQuest[i].btnClaim.GetComponent<Image>().sprite = sprBtnGo;
                    listQuest[i].btnClaim.interactable = true;
                    listQuest[i].txtClaim.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_go);
                    // Only state 0 shows live progress; claimable and done rows show a full bar.
                    listQuest[i].imgProgress.fillAmount = GetProgressByQuest(i + 1);
                    break;
                case 1: // claim
                    listQuest[i].btnClaim.GetComponent<Image>().sprite = sprBtnClaim;
                    listQuest[i].btnClaim.interactable = true;
                    listQuest[i].txtClaim.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.btn_claim);
                    listQuest[i].imgProgress.fillAmount = 1;
                    // The pulse animation runs only for claimable rows; ClickClaimItemQuest turns
                    // it off when the row is claimed.
                    listQuest[i].animClaim.enabled = true;
                    break;
                case 2: // done
                    listQuest[i].btnClaim.GetComponent<Image>().sprite = sprBtnDone;
                    listQuest[i].btnClaim.interactable = false;
                    listQuest[i].txtClaim.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.btn_done);
                    listQuest[i].imgProgress.fillAmount = 1;
                    break;
            }

        }

        // Runs after every row is bound, so the counter and milestones reflect the saved states
        // just read.
        CheckComplete();
    }
    /// <summary>
    /// Takes a 1-based row number and returns the category's counter divided by its quest's
    /// require. For example, 3 done of 5 gives 0.6. Values above require exceed 1, which fillAmount
    /// clamps. Any number outside 1 to 6 returns 0.
    /// </summary>
    float GetProgressByQuest(int indexTypeQuest)
    {
        float value = 0;
        switch (indexTypeQuest)
        {
            case 1:
                value = (float)DailyQuestManager.campain_Value / (float)dailyQuest [DailyQuestManager.campain_Quest - 1].require;
                break;
            case 2:
                value = (float)DailyQuestManager.boss_Value / (float)dailyQuest [DailyQuestManager.boss_Quest - 1].require;
                break;
            case 3:
                value = (float)DailyQuestManager.endless_Value / (float)dailyQuest [DailyQuestManager.endless_Quest - 1].require;
                break;
            case 4:
                value = (float)DailyQuestManager.pvp_Value / (float)dailyQuest [DailyQuestManager.pvp_Quest - 1].require;
                break;
            case 5:
                // For quest id 32 the counter is first divided by 60. For example, 300 / 60 = 5
                // against a require of 10 gives 0.5.
                if (DailyQuestManager.other_Quest == 32) 
                {
                    float timeValue = (float)DailyQuestManager.other_Value / 60;
                    value = timeValue / dailyQuest [DailyQuestManager.other_Quest - 1].require;
                }
                else
                    value = (float)DailyQuestManager.other_Value / (float)dailyQuest [DailyQuestManager.other_Quest - 1].require;
                break;
            case 6:
                value = (float)DailyQuestManager.social_Value / (float)dailyQuest [DailyQuestManager.social_Quest - 1].require;
                break;
        }
        return value;
    }
    public void ClickClaimItemQuest(int index)
    {
        Singleton<SoundManager>.Instance.PlaySoundUI (GAMESTATE.SOUND_CLICK, false);
        switch (PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "" + index,0))
        {
            case 0: // go 
                GoToScene (goScene [index - 1]);
                break;
            case 1: // claim
                // The new state is saved before CheckComplete runs, so this row is included in the
                // claimed count.
                PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "" + index, 2);
                listQuest [index - 1].animClaim.enabled = false;
                listQuest [index - 1].btnClaim.interactable = false;
                // Disabling the animator leaves the button at whatever scale it stopped on, so the
                // scale is reset to one.
                listQuest [index - 1].btnClaim.GetComponent<RectTransform> ().localScale = Vector3.one;
                listQuest[index-1].btnClaim.GetComponent<Image>().sprite = sprBtnDone;
                listQuest[index-1].txtClaim.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.btn_done);
                // Every row pays the same 500 gold, whatever its quest.
                ShowRewardItemDaily ();
                Singleton<DungRequestBehaviour>.Instance.ContributeClanPoint(ClanPointSupply.DailyQuest, 100);
                // Analytics receive the row's quest id, not its row number.
                switch (index) 
                {
                    case 1:
                        Singleton<AnalysticManager>.Instance.DailyTaskDone (DailyQuestManager.campain_Quest);
                        break;
                    case 2:
                        Singleton<AnalysticManager>.Instance.DailyTaskDone (DailyQuestManager.boss_Quest);
                        break;
                    case 3:
                        Singleton<AnalysticManager>.Instance.DailyTaskDone (DailyQuestManager.endless_Quest);
                        break;
                    case 4:
                        Singleton<AnalysticManager>.Instance.DailyTaskDone (DailyQuestManager.pvp_Quest);
                        break;
                    case 5:
                        Singleton<AnalysticManager>.Instance.DailyTaskDone (DailyQuestManager.other_Quest);
                        break;
                    case 6:
                        Singleton<AnalysticManager>.Instance.DailyTaskDone (DailyQuestManager.social_Quest);
                        break;
                }
                CheckComplete ();
                UIQuest.instance.CheckNotiDailyQuest ();
                break;
        }
    }
    void ShowRewardItemDaily()
    {
        Singleton<GoldInapp>.Instance.UpdateGold(500, CollectGold.DailyQuest);
        UIRewardAll.instance.ShowGold (500, false);
    }
    /// <summary>
    /// Waits 0.1 seconds, then grants the same 500 gold as a direct claim.
    /// </summary>
    IEnumerator WaitShowReward()
    {
        yield return new WaitForSeconds (0.1f);
        ShowRewardItemDaily ();
    }
    /// <summary>
    /// Maps a destination code from a quest record to an action. Most codes set a DailyQuestManager
    /// flag and load a scene. Social codes count quest progress at once, save a PlayerPrefs flag
    /// and open an outside page. Codes not listed do nothing.
    /// </summary>
    void GoToScene(int scene)
    {
        switch (scene)
        {
            case 1:
                // Codes 1 to 3 load the same scene and differ only in which flag is set before
                // loading.
                Singleton<WaitScene>.Instance.LoadScene("ChoseLevel");
                break;
            case 2:
                DailyQuestManager.isGoBoss = true;
                Singleton<WaitScene>.Instance.LoadScene("ChoseLevel");
                break;
            case 3:
                DailyQuestManager.isGoEndless=true;
                Singleton<WaitScene>.Instance.LoadScene("ChoseLevel");
                break;
            case 4:
                Singleton<WaitScene>.Instance.LoadScene("EndlessChose");
                break;
            case 5:
                Singleton<WaitScene>.Instance.LoadScene("Upgrade");
                break;
            case 6:
                DailyQuestManager.isGoSpin=true;
                Singleton<WaitScene>.Instance.LoadScene("Home");
                break;
            case 7: // like fanpage
                // Progress is counted when the button is clicked, before the page opens, so it is
                // recorded whether or not the user acts on the page.
                DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 34);
                    // The page opens in the installed app when its Android package is found, and
                    // otherwise in the browser.
                    if (checkPackageAppIsPresent ("com.facebook.katana")) 
                    {
                        Application.OpenURL("fb://page/100000000000001");
                    }
                    else
                    {
                        Application.OpenURL ("https://www.facebook.com/page/100000000000001");
                    }
                    PlayerPrefs.SetInt ("LikeFacebookFanpage", 1);
                break;
            case 8:
                DailyQuestManager.isGoInvite=true;
                Singleton<WaitScene>.Instance.LoadScene("Home");
                break;
            case 9: // xem qc
                DailyQuestManager.isGoVideo=true;
                // Codes 9 and 11 open the same dialog with different first arguments instead of
                // loading a scene.
                SingletonPopup<DialogInapp>.Instance.Show(0, true);
                break;
            case 10:
                DailyQuestManager.isGoChest = true;
                Singleton<WaitScene>.Instance.LoadScene("Home");
                break;
            case 11: // mua gem
                SingletonPopup<DialogInapp>.Instance.Show(3,true);
                break;
            case 12:
                DailyQuestManager.isGoMiniship = true;
                Singleton<WaitScene>.Instance.LoadScene("Upgrade");
                break;
            case 13:
                Singleton<WaitScene>.Instance.LoadScene("Home");
                break;
			case 14:
				DailyQuestManager.isGoBossWorld=true;
				Singleton<WaitScene>.Instance.LoadScene ("Home");
				break;
            case 15:
                DailyQuestManager.isGoChat = true;
                Singleton<WaitScene>.Instance.LoadScene("Home");
                break;
            case 16: // fb group
                DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 41);
                if (checkPackageAppIsPresent ("com.facebook.katana")) 
                {
                    Application.OpenURL("fb://group/200000000000002");
                }
                else
                {
                    Application.OpenURL ("https://www.facebook.com/groups/200000000000002");
                }
                PlayerPrefs.SetInt ("JoinFacebookGroup", 1);
                break;
            case 17: // rate game
                // As with the other social codes, progress is added before the store page opens.
                DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 43);
                Application.OpenURL ("market://details?id=com.example.game");
				PlayerPrefs.SetInt ("RateGameStore", 1);
                break;
            case 18: // youtube
                DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 42);
                Application.OpenURL ("https://www.youtube.com/channel/UC_example_channel");
                PlayerPrefs.SetInt ("SubcribeYoutube",1);
                break;
            case 19: // more apps
                // Shows a popup, then counts social progress; no PlayerPrefs flag is saved for
                // this code.
                TordeFen.SingletonPopup<TordeFen.MoreAdsControllerPopup>.Instance.Show();
                DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 44);
                break;
            case 20:
                // With a saved ID, this restores user id and name, disconnects chat and sets up
                // the clan again. Otherwise it prompts for a name.
                if (!string.IsNullOrEmpty(PlayerPrefs.GetString("currentID")))
                {
                    GAMESTATE.user_id = PlayerPrefs.GetString("currentID");
                    GAMESTATE.name = PlayerPrefs.GetString("NameUser", string.Empty);
            		ChatHandler.Instance.Disconnected();
                    Singleton<DungRequestBehaviour>.Instance.InitClan();
                }
                else
                {
                    SingletonPopup<UIInputName>.Instance.Show(null);
                }
                break;
            case 21:
                // The coroutine only starts here; the flag and quest progress are recorded at
                // once, without waiting for it.
                StartCoroutine(OpenTwitter());
                PlayerPrefs.SetInt("FollowTwitter", 1);
                DailyQuestManager.UpdateData(1, TypeDailyQuest.SOCIAL, 45);
                break;
        }
    }

    /// <summary>
    /// Tries the app URL first and waits one second. A pause in that time means another app took
    /// over, so the flag is cleared. With no pause, the web page is opened instead.
    /// </summary>
    IEnumerator OpenTwitter()
    {
        // Cleared before opening so a pause from earlier can't count as the app opening.
        mIsAppLeft = false;
        Application.OpenURL ("twitter:///user?screen_name=ExampleStudioGame");
        yield return new WaitForSeconds(1);
        if (mIsAppLeft)
        {
            mIsAppLeft = false;
        }
        else
        {
            Application.OpenURL ("http://www.twitter.com/ExampleStudioGame");
        }
    }
    private void OnApplicationPause(bool inIsPause)
    {
        // Set on both pause and resume, because the parameter is ignored.
        mIsAppLeft = true;
    }

    /// <summary>
    /// Gets the Android PackageManager through the current Unity activity and scans every installed
    /// package. Returns true on the first packageName that CompareTo matches, and false after the
    /// full list.
    /// </summary>
    bool checkPackageAppIsPresent(string package)
    {
        //Check with Android pacakage Mannager
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject installedPackages = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int size = installedPackages.Call<int>("size");
        for (int i = 0; i < size; i++)
        {
            AndroidJavaObject packageInfo = installedPackages.Call<AndroidJavaObject>("get", i);
            string packageName = packageInfo.Get<string>("packageName");

            if (packageName.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }
    public void ClickClaimDailyQuest(int step)
    {
        ShowRewardDailyQuest(step);
        if (CheckShowButtonX2Reward (step)) 
        {
            // Range(0, 100) on ints yields 0 to 99, so a rate of 30 gives a 30 in 100 chance.
            int rateX2 = UnityEngine.Random.Range (0, 100);
            if (rateX2 < ItemManager.rate_DailyTask_X2Reward) 
            {
                // WaitShowRewardX2 is handed to UIRewardAll together with the "X2DailyQuest" tag.
                UIRewardAll.instance.ShowVideoX2 (WaitShowRewardX2 (step), "X2DailyQuest", true);
            }
        }
        UIQuest.instance.CheckNotiDailyQuest ();
    }
    /// <summary>
    /// Returns false for any saved VIP level above 0 and for step 1. Steps 3 and 5 each need their
    /// own config switch set to 1; every other step returns false.
    /// </summary>
    bool CheckShowButtonX2Reward(int step)
    {
        if (DecodeData.Get (GAMESTATE.VIP, 0) > 0) 
        {
            return false;
        }
        if (step == 1) 
        {
            return false;
        }
        if (step == 3 && ItemManager.on_off_DailyTask_X2Reward_Task3==1) 
        {
            return true;
        }
        if (step == 5 && ItemManager.on_off_DailyTask_X2Reward_Task5 == 1) 
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// After 0.1 seconds, adds one watched video to today's count and pays the step reward again
    /// with the x2 source tags.
    /// </summary>
    IEnumerator WaitShowRewardX2(int step)
    {
        yield return new WaitForSeconds (0.1f);
        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);
        ShowRewardDailyQuest(step, true);
    }

    void ShowRewardDailyQuest(int step, bool isX2Reward=false)
    {
        // Tags are set before the switch so GetReward logs the payout under the right source.
        if (isX2Reward) 
        {
            collectGold = CollectGold.DailyQuestX2;
            collectCrystal = CollectCrystal.DailyQuestX2;
            Singleton<AnalysticManager>.Instance.VideoWatched("X2DailyQuest");
        } 
        else 
        {
            collectGold = CollectGold.DailyQuest;
            collectCrystal = CollectCrystal.DailyQuest;
        }
        switch (step)
        {
            case 1:
                GetReward (valueRewardQuest [0]);
                // The key is the prefix joined with the step number. A saved 1 makes CheckComplete
                // keep this button off. The x2 call writes the same flag and button state again.
                PlayerPrefs.SetInt (GAMESTATE.PREF_CLAIM_DAILY_QUEST + 1, 1);
                btnClaimStep1.interactable = false;
                btnClaimStep1.GetComponent<Image>().sprite = sprDisableReward;
                btnClaimStep1.GetComponent<Animator>().enabled = false;
                btnClaimStep1.GetComponent<RectTransform>().transform.localScale = Vector3.one;
                break;
            case 3:
                GetReward (valueRewardQuest [1]);
                PlayerPrefs.SetInt (GAMESTATE.PREF_CLAIM_DAILY_QUEST + 3, 1);
                btnClaimStep3.interactable = false;
                btnClaimStep3.GetComponent<Image> ().sprite = sprDisableReward;
                btnClaimStep3.GetComponent<Animator> ().enabled = false;
                btnClaimStep3.GetComponent<RectTransform> ().transform.localScale = Vector3.one;
                break;
            case 5:
                GetReward (valueRewardQuest [2]);
                PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_DAILY_QUEST + 5, 1);
                btnClaimStep5.interactable = false;
                btnClaimStep5.GetComponent<Image>().sprite = sprDisableReward;
                btnClaimStep5.GetComponent<Animator>().enabled = false;
                btnClaimStep5.GetComponent<RectTransform>().transform.localScale = Vector3.one;
                break;
        }
    }
    /// <summary>
    /// Decodes a reward code: 1500 pays 1500 gold, 13 pays 3 chests, 5 pays 5 crystals, each
    /// times rewardTimes.
    /// </summary>
    void GetReward(int value)
    {

        // Ranges are checked in order: 100 and up pays gold, 11 to 20 pays chests, 10 and below
        // pays crystals. Codes 21 to 99 pay nothing. A code of 0 or below reaches the crystal
        // branch.
        if (value >= 100)
        {
            value *= rewardTimes;
            Singleton<GoldInapp>.Instance.UpdateGold(value, collectGold);
            UIRewardAll.instance.ShowGold(value,false);
        }
        else if (value > 10 && value <= 20)
        {
            value = (value - 10) * rewardTimes;
            UIRewardAll.instance.ShowItem(new int[] { (int)TypeRewardAll.NORMAL_CHEST }, new int[] { value }, false, false);
            Singleton<ItemManager>.Instance.AddNormalChest(value, CollectChest.DailyQuest);
        }
        else if (value <= 10)
        {
            value *= rewardTimes;
            Singleton<GoldInapp>.Instance.UpdateCrystal(value, collectCrystal);
            UIRewardAll.instance.ShowCrystal(value,false);
        }
    }

    /// <summary>
    /// Counts rows in state 2 (claimed), not state 1. It reads keys 1 to 6 whatever the length of
    /// listQuest, and re-reads PlayerPrefs on every call.
    /// </summary>
    int CountQuestDone()
    {
        int countQuest = 0;
        for (int i = 1; i <= 6; i++)
        {
            if (PlayerPrefs.GetInt (GAMESTATE.PREF_CLAIM_ITEM_QUEST + "" + i, 0) > 1) 
            {
                countQuest += 1;
            }
        }
        return countQuest;
    }

    /// <summary>
    /// Marker example: with 2 claimed rows, markers 0 and 1 are lit without animation and marker 2
    /// is shown animating. Each loop pass animates marker i, and the next pass stops it. With 5 or
    /// 6 claimed rows, the first five markers are lit and none animate. The markers list needs at
    /// least five entries.
    /// </summary>
    void CheckComplete()
    {
        txtQuestComplete.text = CountQuestDone() + "";
        if (CountQuestDone()==0)
        {
            questCompleted[0].SetActive(true);
            questCompleted[0].GetComponent<Animator>().enabled = true;
        }
        else if(CountQuestDone() >= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                questCompleted[i].SetActive(true);
                questCompleted[i].GetComponent<Animator>().enabled = false;
                questCompleted[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            for (int i = 1; i <= CountQuestDone(); i++)
            {
                questCompleted [i-1].SetActive(true);
                questCompleted[i-1].GetComponent<Animator>().enabled = false;
                questCompleted[i-1].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                questCompleted [i].SetActive (true);
                questCompleted[i].GetComponent<Animator>().enabled = true;
            }
        }

        // xet step 1
        Debug.Log("CountQuestDone:" + CountQuestDone());
        // A milestone is enabled and animated only when its threshold is reached and its flag is
        // unset. Below the threshold, the button is left as it already is.
        if (CountQuestDone() >= 1)
        {
            if (PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_DAILY_QUEST + 1, 0) == 0)
            {
                btnClaimStep1.interactable = true;
                btnClaimStep1.GetComponent<Image>().sprite = sprEnableReward;
                btnClaimStep1.GetComponent<Animator>().enabled = true;
            }
            else
            {
                btnClaimStep1.interactable = false;
            }
        }
        // xet step 3
        if (CountQuestDone() >= 3)
        {
            if (PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_DAILY_QUEST + 3, 0) == 0)
            {
                btnClaimStep3.interactable = true;
                btnClaimStep3.GetComponent<Image>().sprite = sprEnableReward;
                btnClaimStep3.GetComponent<Animator>().enabled = true;
            }
            else
            {
                btnClaimStep3.interactable = false;
            }

        }
        // xet step 5
        if (CountQuestDone() >= 5)
        {
            if (PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_DAILY_QUEST + 5, 0) == 0)
            {
                btnClaimStep5.interactable = true;
                btnClaimStep5.GetComponent<Image>().sprite = sprEnableReward;
                btnClaimStep5.GetComponent<Animator>().enabled = true;
            }
            else
            {
                btnClaimStep5.interactable = false;
            }
        }
    }

    public void SetInfoQuestReward()
    {
        // Reads the first three comma-separated integers. For example, "1000,5,12" pays 1000 gold,
        // 5 crystals and 2 chests, and twice those at VIP 10 or above. Fewer than three entries,
        // or a non-integer entry, makes this throw.
        string[] rewards = ItemManager.daily_quest_reward.Split(',');
        for (int i = 0; i < 3; i++)
        {
            valueRewardQuest[i] = int.Parse(rewards[i]);
            // VIP 10 or higher doubles the amount that each code pays, so crystal 5 pays 10, and
            // chest code 11 pays 2 chests.
            if (DecodeData.Get (GAMESTATE.VIP, 0) >= 10) {
                rewardTimes = 2;
            }
            // These range checks mirror GetReward's, so each label matches what a claim pays.
            if (valueRewardQuest[i] >= 100)
            {
                imgQuestReward[i].sprite = sprGold;
                txtQuestReward[i].text = (valueRewardQuest[i] * rewardTimes).ToString("n0");
            }
            else if (valueRewardQuest[i] >= 11 && valueRewardQuest[i] <= 20)
            {
                imgQuestReward[i].sprite = sprNormalChest;
                txtQuestReward[i].text = "x" + ((valueRewardQuest[i] - 10) * rewardTimes).ToString();
            }else if (valueRewardQuest[i] <= 10)
            {
                imgQuestReward[i].sprite = sprCrystal;
                txtQuestReward[i].text = "x" + (valueRewardQuest[i] * rewardTimes).ToString();
            }
            
        }
    }

    /// <summary>
    /// Fills the three video tiers. On day 1 the thresholds are 1, 4 and 8; from day 4 they come
    /// from the comma-separated config string.
    /// </summary>
    public void SetInfoVideoReward()
    {
        txtVideoWatched.text = Singleton<ItemManager>.Instance.GetDailyVideoWatched().ToString();
        string[] rewards = ItemManager.daily_video_reward.Split(',');
        string[] numbers = ItemManager.daily_video_number_stage.Split(',');

        for (int i = 0; i < 3; i++)
        {
            valueRewardVideo[i] = int.Parse(rewards[i]);
            if (valueRewardVideo[i] > 10)
            {
                imgRewardVideo[i].sprite = sprGold;
                txtRewardVideo[i].text = valueRewardVideo[i].ToString("n0");
            }
            else
            {
                imgRewardVideo[i].sprite = sprCrystal;
                txtRewardVideo[i].text = "x" + valueRewardVideo[i].ToString();
            }
            if (Singleton<ItemManager>.Instance.GetDayTotalPlay() == 1)
            {
                valueNumberVideo[i] = valueNumberVideoDay1 [i];
            }
            else if (Singleton<ItemManager>.Instance.GetDayTotalPlay() == 2)
            {
                valueNumberVideo[i] = valueNumberVideoDay2 [i];
            }
            else if (Singleton<ItemManager>.Instance.GetDayTotalPlay() == 3)
            {
                valueNumberVideo[i] = valueNumberVideoDay3 [i];
            }
            else
            {
                valueNumberVideo [i] = int.Parse (numbers [i]);
            }
            // The label shows the threshold in use, fixed in the first three days.
            txtNumberVideo[i].text = valueNumberVideo[i].ToString();
            Debug.Log ("DAILY VIDEO _ valueRewardVideo:" + valueRewardVideo [i]);
            Debug.Log ("DAILY VIDEO _ valueNumberVideo:" + valueNumberVideo [i]);
            // A tier that is reached and unclaimed shows claim with animation. A claimed tier is
            // disabled. An unreached tier shows "Watch Now" and stays clickable, so a click can
            // send the user to a video.
            if(Singleton<ItemManager>.Instance.GetDailyVideoWatched() >= valueNumberVideo[i])
            {
                if(Singleton<ItemManager>.Instance.GetDailyVideoClaimed(i) == 0)
                {
                    btnClaimVideo [i].GetComponent<Animator> ().enabled = true;
                    btnClaimVideo[i].GetComponent<Image>().sprite = sprEnableReward;
                    objWatchNow[i].SetActive(true);
                    objWatchNow[i].GetComponentInChildren<Text>().text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.btn_claim);
                }
                else
                {
                    btnClaimVideo [i].GetComponent<Animator> ().enabled = false;
                    btnClaimVideo [i].GetComponent<RectTransform> ().transform.localScale = Vector3.one;
                    objWatchNow[i].SetActive(false);
                    btnClaimVideo[i].GetComponent<Image>().sprite = sprDisableReward;
                    btnClaimVideo[i].interactable = false;
                }
            }
            else
            {
                objWatchNow[i].SetActive(true);
                btnClaimVideo[i].interactable = true;
                objWatchNow[i].GetComponentInChildren<Text>().text = "Watch Now";
                btnClaimVideo [i].GetComponent<Image> ().sprite = sprDisableReward;
            }

        }
        // The bar scales to the last tier. For example, with a threshold of 10, 1/10 × 4 watched
        // gives 0.4. Counts past the threshold clamp at full.
        float valueProgress = 1f / valueNumberVideo [2];
        Debug.Log ("valueProgress:" + valueProgress + " " + Singleton<ItemManager>.Instance.GetDailyVideoWatched());
        imgProgressVideo.fillAmount = valueProgress * Singleton<ItemManager>.Instance.GetDailyVideoWatched();
    }

    /// <summary>
    /// Claimed tiers do nothing. A reached tier pays its reward, saves the claim and redraws the
    /// strip. An unreached tier sends the user wherever a video can be watched.
    /// </summary>
    public void ClickClaimVideo(int index)
    {
        SoundManager.instance.PlaySoundUI (GAMESTATE.SOUND_CLICK, false);
        if (Singleton<ItemManager>.Instance.GetDailyVideoClaimed (index) == 0) 
        {
            if (Singleton<ItemManager>.Instance.GetDailyVideoWatched () >= valueNumberVideo [index]) 
            {
                // Uses the same above-10 split as SetInfoVideoReward, so the payout matches the
                // label.
                if (valueRewardVideo [index] > 10) {
                    Singleton<GoldInapp>.Instance.UpdateGold (valueRewardVideo [index], CollectGold.DailyVideoReward);
                    UIRewardAll.instance.ShowGold (valueRewardVideo [index], false);
                } else {
                    Singleton<GoldInapp>.Instance.UpdateCrystal (valueRewardVideo [index], CollectCrystal.DailyVideoReward);
                    UIRewardAll.instance.ShowCrystal (valueRewardVideo [index], false);
                }
                Singleton<ItemManager>.Instance.SetDailyVideoClaimed (index, 1);
                Debug.Log ("Claim:" + Singleton<ItemManager>.Instance.GetDailyVideoClaimed (index));
                UIQuest.instance.CheckNotiDailyQuest ();
                Singleton<AnalysticManager>.Instance.ClaimVideoRewardDaily (index);
                SetInfoVideoReward ();
            } 
            else 
            {
                switch(VideoWhereAvailable())
                {
                    case 0:
                        Singleton<WaitScene>.Instance.LoadScene("ChoseLevel");
                        break;
                    case 1:
                        SingletonPopup<DialogInapp>.Instance.Show(0, true);
                        break;
                    case 2:
                        SingletonPopup<SpinController>.Instance.Show();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 when the "CountDownFreeGold" timestamp is now or past, or 2 when the
    /// "ClaimVideoNew" flag is 0. Otherwise it returns 0, which ClickClaimVideo maps to the
    /// level-select scene.
    /// </summary>
    int VideoWhereAvailable()
    {
        int value = 0;
        DateTime countdown = Singleton<ItemManager>.Instance.ReadTimestamp("CountDownFreeGold", Singleton<TimeFromToGoogle>.Instance.Now());
        TimeSpan time = countdown - Singleton<TimeFromToGoogle>.Instance.Now();
        Debug.Log(Singleton<ItemManager>.Instance.secFreeSpin + " " + PlayerPrefs.GetInt("ClaimVideoNew", 0));
        if (time.TotalSeconds <= 0)
        {
            value = 1;
        }
        else if (PlayerPrefs.GetInt("ClaimVideoNew", 0) == 0)
        {
            value = 2;
        }
        else
        {
            value = 0;
        }
        return value;
    }
}
