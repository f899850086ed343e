/*
 * Loads cross-ads and remote config, decides how interstitials are shown, and reacts to ad
 * lifecycle events by pausing and resuming game time and audio. LoadConfig preloads the cross-ads
 * config, and its callback initialises remote config, whose own callback replaces the public
 * handler with a remote pattern and delay count. ShowInterstitial returns early for ad-free
 * players, tries the cross-ads interstitial from level 6 when the config enables it, and otherwise
 * falls back to ShowIntertitial. The video handlers share isRewarded and endVideoAction: a reward
 * sets the flag, and the next focus event starts the stored coroutine once. AdShowHandler turns a
 * character pattern into a repeating cycle of AdShowAction values once a first-open grace period
 * and a minimum level are passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeFen;
using ObriVan.NetWork;
using FB_Prirobex;
using UnityEngine;

public class AdmobManager : TSingleton<AdmobManager>
{
    /// <summary>
    /// Awake adds one AdRequestController per ad type, so the interstitial and video load handlers
    /// each report success to their own controller.
    /// </summary>
    private AdRequestController videoAdRequestController;
    private AdRequestController interAdRequestController;
    /// <summary>
    /// Used until LoadConfig's remote-config callback replaces it, with the constructor defaults of
    /// 3 for the delay count and 5 for the level.
    /// </summary>
    public AdShowHandler handler = new AdShowHandler("nnni");
    private string ANDROID_APP_ID = string.Empty;
    private string ANDROID_INTER_ID = string.Empty;
    private string ANDROID_VIDEO_ID = string.Empty;

    private string IOS_APP_ID = string.Empty;
    private string IOS_INTER_ID = string.Empty;
    private string IOS_VIDEO_ID = string.Empty;

    /// <summary>
    /// Started by OnApplicationFocus after a reward and then cleared, so each stored coroutine
    /// starts at most once.
    /// </summary>
    private IEnumerator endVideoAction;
    private bool isRewarded = false;
    private Action interAdCloseCallback;
    private bool requestingRewardBasedVideo;
    private bool requestingInterstitial;
    /// <summary>
    /// Set in the remote-config callback, and true only when is_accept_spam_show_inter reads
    /// exactly 1.
    /// </summary>
    private bool enableLoadIntertial;

    public void Awake()
    {
        videoAdRequestController = gameObject.AddComponent<AdRequestController>();
        interAdRequestController = gameObject.AddComponent<AdRequestController>();

        // Survives scene loads. If another copy already exists, this new one is destroyed.
        DontDestroyOnLoad(gameObject);
        // FindObjectsOfType also counts this instance, so a count above 1 means another copy
        // already exists.
        AdmobManager[] objs = FindObjectsOfType<AdmobManager>();
        if (objs.Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
    }

    public void LoadConfig()
    {
        // The callbacks are nested, so remote config is only initialised after the cross-ads
        // result arrives, and that result stays in scope for maxDelayCountToEnableShowAd.
        TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.Preload("https://res.config-host.example/CrossAdsConfigAndroid_alien.txt", "https://res.config-host.example/CrossAdsConfigIOS_alien.txt", (result) =>
        {
            // The integer Random.Range gives 0..99, so a percentage of 30 passes on 31 of the 100
            // rolls (0..30).
            if (UnityEngine.Random.Range(0, 100) <= result.abiServerGlobalPercentage)
            {
                GameContext.Instance.usingAbiServerForGlobalLeaderboard = true;
            }

            var rcm = TSingleton<FBRemoteConfigManager>.Instance;
            rcm.InitRemoteConfig(0, delegate ()
            {
                TSingleton<GameContext>.Instance.syncGameProgessDuration = rcm.GetIntValue(RemoteConfigKey.min_sync_game_progress_durarion_in_seconds);
                enableLoadIntertial = TSingleton<FBRemoteConfigManager>.Instance.GetIntValue(FB_Prirobex.RemoteConfigKey.is_accept_spam_show_inter) == 1;
                var handlerConfig = rcm.GetStringValue(RemoteConfigKey.show_ads_handler);
                Debug.LogError("handlerConfig = " + handlerConfig);
                // A new instance starts with its grace count, cycle position and parsed pattern
                // cleared, but the checkAdShowFirstOpen PlayerPrefs flag keeps its stored value.
                // Callers read AdmobManager.handler on each use, so they get the new instance.
                handler = new AdShowHandler(handlerConfig, result.maxDelayCountToEnableShowAd);
                // The two checks run independently, so if both were true, false would be the last
                // value passed.
                if (rcm.IsPredictSpendUser())
                {
                    Singleton<AnalysticManager>.Instance.SetPridictUserProperties(true);
                }
                if (rcm.IsPredictNotSpendUser())
                {
                    Singleton<AnalysticManager>.Instance.SetPridictUserProperties(false);
                }
            });
            // Cross-ads interstitial items are preloaded only under the same enableHourseVideoAd
            // flag that ShowInterstitial checks.
            if (result.enableHourseVideoAd)
            {
                TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.LoadInterAd(false);
                TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.PreloadNexInterAdItemList(false);
            }
            if (result.syncSaveGameDurcation <= 0)
            {
                result.syncSaveGameDurcation = 180;
            }
        });
    }

    public void ShowInterstitial(Action callback = null)
    {
        // Stored before the ad-free check, so interAdCloseCallback always holds the callback from
        // the latest call.
        interAdCloseCallback = callback;
        // Ad-free players get the callback at once and see no ad. A null callback is skipped.
        if (PlayerPrefs.GetInt("RemoveAdsNew", 0) == 1)
        {
            if (callback != null) callback();
            return;
        }

        // The level defaults to 0 when unset. A player at level 5 skips the cross ad and goes
        // straight to ShowIntertitial.
        if (TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.Config.enableHourseVideoAd && DecodeData.Get(GAMESTATE.LEVEL, 0) >= 6)
        {
            var adResult = TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.ShowInterAd(callback);
            // A false result means the cross ad was not shown, so the regular path is tried. The
            // callback is only handed to the cross-ads call.
            if (adResult == false)
            {
                ShowIntertitial();
            }
        }
        else
        {
            ShowIntertitial();
        }
    }

    private void ShowIntertitial()
    {
    }

    public void ShowVideo(IEnumerator action)
    {
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        // Marks the interstitial request as finished before reporting success to its controller.
        requestingInterstitial = false;
        interAdRequestController.OnRequestSuccess();
        BPDebug.LogMessage("HandleAdLoaded");
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        Time.timeScale = 0;
        BPDebug.LogMessage("HandleAdOpened");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        BPDebug.LogMessage("HandleAdLeavingApplication");
    }

    public void HandleVideoLoaded(object sender, EventArgs args)
    {
        // A fresh video load clears isRewarded, so a reward from an earlier video cannot start
        // endVideoAction.
        isRewarded = false;
        requestingRewardBasedVideo = false;
        videoAdRequestController.OnRequestSuccess();
    }

    public void HandleVideoOpened(object sender, EventArgs args)
    {
        Time.timeScale = 0;
        // Paused through ItemManager's static flag, which HandleVideoClosing clears along with
        // restoring timeScale.
        ItemManager.pausAudioListener = true;
    }

    void HandleVideoClosing(object sender, EventArgs args)
    {
        Time.timeScale = 1;
        ItemManager.pausAudioListener = false;
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Focus changes without a reward leave the coroutine stored for a later event.
        if (endVideoAction != null && isRewarded)
        {
            StartCoroutine(endVideoAction);
            // Nulled right after starting so a second focus event cannot start the same enumerator
            // again.
            endVideoAction = null;
        }
    }

    public void HandleVideoRewarded(object sender, EventArgs args)
    {
        // Timescale is restored here, on reward, and again on close.
        Time.timeScale = 1;
        isRewarded = true;
    }

    public void HandleVideoLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleVideoLeavingApp(object sender, EventArgs args)
    {
    }
}

/// <summary>
/// Returns Nothing during the grace period and below minLevel, then steps through the parsed
/// pattern in a loop.
/// </summary>
public class AdShowHandler
{
    private string config = "ianiannn";
    /// <summary>
    /// Not persisted, so every new handler counts its grace calls from 0.
    /// </summary>
    private int delayShowCount = 0;
    private AdShowAction[] _adShowAction = null;
    private int _adShowActionIndex;
    private int minLevel;
    private int maxDelayCountToEnableShowAd = 3;
    public AdShowHandler(string handler, int maxDelayCountToEnableShowAd = 3, int level = 5)
    {
        this.config = handler;
        this.minLevel = level;
        this.maxDelayCountToEnableShowAd = maxDelayCountToEnableShowAd;
    }

    public AdShowAction GetNextAdShowAction()
    {
        // With the stored flag still 1 and a max of 3, calls 1, 2 and 3 return Nothing, and the
        // third clears the flag. Later calls skip this branch for good, in this session and later
        // ones, because the flag stays 0.
        if (PlayerPrefs.GetInt("checkAdShowFirstOpen", 1) == 1 && delayShowCount <= maxDelayCountToEnableShowAd)
        {
            delayShowCount++;
            if (delayShowCount == maxDelayCountToEnableShowAd)
            {
                PlayerPrefs.SetInt("checkAdShowFirstOpen", 0);
            }
            return AdShowAction.Nothing;
        }
        // The level defaults to 1 when unset. Below minLevel the call returns Nothing without
        // moving through the cycle.
        if (DecodeData.Get(GAMESTATE.LEVEL, 1) < minLevel)
        {
            return AdShowAction.Nothing;
        }
        // Parsed on first use past the gates above, then cached for this instance.
        if (_adShowAction == null)
        {
            _adShowAction = ParseAdShowActionConfig(config);
        }

        MGDebug.Log(DevId.Quarelix, "config:" + config);
        var showAction = AdShowAction.AdmobShow;
        if (_adShowAction.Length > 0)
        {
            showAction = _adShowAction[_adShowActionIndex];
        }
        // The index wraps to 0 at the end. With the pattern "ia", calls return InappPopup,
        // AdmobShow, InappPopup, and so on.
        ++_adShowActionIndex;
        if (_adShowActionIndex >= _adShowAction.Length)
        {
            _adShowActionIndex = 0;
        }
        return showAction;
    }

    /// <summary>
    /// Lowercase 'i' maps to InappPopup and lowercase 'a' to AdmobShow; any other character,
    /// including capitals, maps to Nothing. A null or empty config gives a single AdmobShow.
    /// </summary>
    private AdShowAction[] ParseAdShowActionConfig(string config)
    {
        if (string.IsNullOrEmpty(config))
        {
            return new AdShowAction[] { AdShowAction.AdmobShow };
        }
        var chars = config.ToCharArray();
        var result = new AdShowAction[chars.Length];
        for (int i = 0; i < chars.Length; ++i)
        {
            if (chars[i] == 'i')
            {
                result[i] = AdShowAction.InappPopup;
            }
            else if (chars[i] == 'a')
            {
                result[i] = AdShowAction.AdmobShow;
            }
            else
            {
                result[i] = AdShowAction.Nothing;
            }
        }
        return result;
    }
}
