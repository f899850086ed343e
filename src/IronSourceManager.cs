using System.Collections;
using UnityEngine;
using TordeFen;
using Localization;

/// <summary>
/// Singleton that owns ironSource setup, interstitial loading and rewarded video display, and
/// pauses the game while an ad is on screen.
/// </summary>
public class IronSourceManager : Singleton<IronSourceManager>
{
    bool isRewarded;
    /// <summary>
    /// Coroutine to start once the current rewarded video pays out; it is cleared after it runs so
    /// one video grants one reward.
    /// </summary>
    IEnumerator endVideoAction;

    [Header("ANDROID")]   
    public string MY_APP_KEY_ANDROID = "IRONSOURCE_APP_KEY_ANDROID";
    public string placeIdAndroid = "DefaultRewardedVideo";

    [Header("IOS")]    
    public string MY_APP_KEY_IOS = "IRONSOURCE_APP_KEY_IOS";
    public string placeIdiOS = "DefaultRewardedVideo";

    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Event handlers are attached before init so callbacks raised during startup are not
        // missed.
        IronSource.Agent.validateIntegration();
        #region Interstitial events
        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
        #endregion

        #region Rewarded Video Events
        // Add Rewarded Video Events
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
        #endregion

        // Kept across scene loads so the handlers stay attached and the load timer keeps running.
        DontDestroyOnLoad(gameObject);
        // Each platform uses its own key and placement above.
        IronSource.Agent.init(Application.platform == RuntimePlatform.IPhonePlayer ? MY_APP_KEY_IOS : MY_APP_KEY_ANDROID);
        LoadInterAd();
        // Load Video
        LoadVideoAds();
    }

    void OnApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }

    public void LoadInterAd()
    {
        // Polls every 20 seconds, starting at once, so a failed or consumed interstitial gets
        // requested again.
        InvokeRepeating("LoadInterAdCheck", 0, 20);
    }

    bool isRequestingInterAd;
    /// <summary>
    /// Requests an interstitial only when none is ready and none is in flight. A request pushes the
    /// next poll back 20 seconds; the ready and load-failed events clear the in-flight flag.
    /// </summary>
    void LoadInterAdCheck()
    {
        if (IronSource.Agent.isInterstitialReady() || isRequestingInterAd)
        {
            return;
        }
        CancelInvoke("LoadInterAdCheck");
        InvokeRepeating("LoadInterAdCheck", 20, 20);
        isRequestingInterAd = true;
        IronSource.Agent.loadInterstitial();
    }

    public void ShowInterAd(System.Action callback = null)
    {
        // The spam timer resets before the remove-ads check, so purchasers reset it too.
        Singleton<ItemManager>.Instance.ResetTimeSpamInter();
        if (PlayerPrefs.GetInt("RemoveAdsNew", 0) != 1)
        {
            if (IronSource.Agent.isInterstitialReady())
            {
                // From level 6, with the config flag on, a cross-promo ad gets the first chance.
                // The ironSource ad shows only when CrossAdsManager returns false.
                if (CrossAdsManager.Instance.Config.enableHourseVideoAd && PlayerPrefs.GetInt("Level", 1) >= 6)
                {
                    if (!CrossAdsManager.Instance.ShowInterAd(callback))
                    {
                        IronSource.Agent.showInterstitial();
                        // The callback fires right after the show call, not when the ad closes.
                        if (callback != null) callback();
                    }
                    return;
                }
                else
                {
                    IronSource.Agent.showInterstitial();
                    if (callback != null) callback();
                    return;
                }
            }
        }

        // Reached when ads are removed or no interstitial is ready, so callers always get their
        // callback.
        if (callback != null) callback();
    }

    #region Rewarded Video AD
    public void AddAction(IEnumerator action)
    {
        endVideoAction = action;
    }

    public void LoadVideoAds()
    {
        // Called again after every rewarded video closes to bring up the next one.
        IronSource.Agent.init(Application.platform == RuntimePlatform.IPhonePlayer ? MY_APP_KEY_IOS : MY_APP_KEY_ANDROID, IronSourceAdUnits.REWARDED_VIDEO);
        IronSource.Agent.shouldTrackNetworkState(true);
    }

    public void ShowVideoAds(IEnumerator action)
    {
        // Stored even when no video is available, so a later reward can still run an earlier
        // action.
        endVideoAction = action;

		if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo(Application.platform == RuntimePlatform.IPhonePlayer ? placeIdiOS : placeIdAndroid);
            Singleton<AnalysticManager>.Instance.AdRewardStart();
        }
        else
        {
            string msg = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_video_invalid);
            DialogConfirm.Instance.Show(msg);
        }       
    }
    public bool IsRewardVideoAvailable
    {
        get { return IronSource.Agent.isRewardedVideoAvailable(); }
    }
    public bool IsInterAvailable
    {
        get { return IronSource.Agent.isInterstitialReady(); }
    }

    /************* RewardedVideo AdInfo Delegates *************/

    void RewardedVideoAdOpenedEvent()
    {
        isRewarded = false;
        // Freezes gameplay while the video plays; the closed and rewarded events set it back to 1.
        Time.timeScale = 0;
        ItemManager.pausAudioListener = true;

        //Set Open Video Reward
        Singleton<ItemManager>.Instance.SetOpenVideoReward();
        BPDebug.LogMessage("Load iron done!");
    }
    //Invoked when the RewardedVideo ad view has closed.
    //Your activity will regain its focus.
    void RewardedVideoAdClosedEvent()
    {
        // Restores time on close whether or not a reward came, since a skipped video raises no
        // rewarded event.
        Time.timeScale = 1;
        LoadVideoAds();
        // A daily-gift flow waiting on this video is finished here once, then the flag is cleared.
        if (ItemManager.isShowDailyGift)
        {
            UIRewardAll.instance.ShowRewardSubscription();
            UIRewardAll.instance.uiRewardResult.SetActive(false);
            UIDailyGiftNew.Instance.ShowPopupInapp();
            ItemManager.isShowDailyGift = false;
        }
        ItemManager.pausAudioListener = false;
        MGDebug.Log(DevId.Quarelix, "RewardedVideoAdClosedEvent");
    }
    //Invoked when there is a change in the ad availability status.
    //@param - available - value will change to true when rewarded videos are available. 
    //You can then show the video by calling showRewardedVideo().
    //Value will change to false when no videos are available.
    void RewardedVideoAvailabilityChangedEvent(bool available)
    {
        bool rewardedVideoAvailability = available;
    }
    //Invoked when the video ad starts playing.
    void RewardedVideoAdStartedEvent()
    {
    }
    //Invoked when the video ad finishes plaing.
    void RewardedVideoAdEndedEvent()
    {
        MGDebug.Log(DevId.Quarelix, "RewardedVideoAdEndedEvent");
    }
    //Invoked when the user completed the video and should be rewarded. 
    //If using server-to-server callbacks you may ignore this event and wait for the ironSource server callback.

    //@param placement - placement object which contains the reward data
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        // The rewarded event can arrive before the close event, so time is restored here as well.
        Time.timeScale = 1;
        isRewarded = true;
        // Runs the stored action once and clears it, so a repeated event cannot grant the reward
        // twice.
        if (endVideoAction != null)
        {
            StartCoroutine(endVideoAction);
            MGDebug.Log(DevId.Quarelix, "endVideoAction");
            endVideoAction = null;
        }

        Singleton<AnalysticManager>.Instance.AdRewardFinish();
        //Set Count Video Reward
        Singleton<ItemManager>.Instance.SetCountVideoReward();
        Singleton<ItemManager>.Instance.ResetTimeSpamInter();
        MGDebug.Log(DevId.Quarelix, "RewardedVideoAdRewardedEvent");
        AudioListener.pause = false;
    }

    //Invoked when the Rewarded Video failed to show
    //@param error - contains information about the failure.
    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
    }
    #endregion

    #region INTERSTITIAL ADS
    //Invoked when the (interstitial) ad fails to load.
    //@param - IronSourceError - contains information about the failure.
    void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        // Clears the flag so the next 20-second poll can request again.
        isRequestingInterAd = false;
    }

    //Invoked when the ad is shown.
    void InterstitialAdShowSucceededEvent()
    {
        // A shown interstitial pauses gameplay until it closes or fails.
        Time.timeScale = 0;

    }

    //Invoked when the ad fails to show.
    //@param - IronSourceError - contains information about the failure.
    void InterstitialAdShowFailedEvent(IronSourceError error)
    {
        Time.timeScale = 1;
    }

    //Invoked when end user clicked on the interstitial ad
    void InterstitialAdClickedEvent() { }

    //Invoked when the interstitial ad closed and the user goes back to the application screen.
    void InterstitialAdClosedEvent()
    {
        Time.timeScale = 1;
        Singleton<AnalysticManager>.Instance.ShowInter();
        // Requests the next interstitial right away instead of waiting for the next poll.
        LoadInterAdCheck();
    }
    //Invoked when the Interstitial is Ready to shown after load function is called
    void InterstitialAdReadyEvent()
    {
        isRequestingInterAd = false;

    }

    //Invoked when the Interstitial Ad Unit has opened
    void InterstitialAdOpenedEvent() { }

    #endregion
}
