/*
 * Wraps Firebase Remote Config: it checks Firebase dependencies, registers default values,
 * activates cached values or fetches new ones, and exposes typed getters keyed by RemoteConfigKey
 * member names. Init runs once, and after the asynchronous dependency check it calls
 * InitializeFirebase and then InitRemoteConfig, which either fetches or calls the completion
 * callback at once. FetchAsync calls the same stored callback after any fetch outcome. Getters
 * return a fallback when the SDK throws, and the spend-user helpers combine remote values with a
 * locally stored VIP value.
 */
using System;
using System.Collections.Generic;
using Firebase;
using Firebase.RemoteConfig;
using Firebase.Unity.Editor;
using FB_Prirobex;
using UnityEngine;

public class FBRemoteConfigManager : TSingleton<FBRemoteConfigManager>
{
    /// <summary>
    /// Default for both ads-handler keys and the marker IsSpendUserGroup compares against, so
    /// changing it changes both.
    /// </summary>
    public const string DEFAUT_SHOW_ADS_HANDLER = "ninnin";

    /// <summary>
    /// Set before the asynchronous check starts, so a second Init call does nothing even if the
    /// first check failed.
    /// </summary>
    private bool isInited = false;
    /// <summary>
    /// Stored by InitRemoteConfig; FetchAsync uses whichever callback was stored last and skips the
    /// call when it is null.
    /// </summary>
    private Action OnFetchCompleted;
    private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

    public void Init(string firebaseUrl, int reloadCycleInDay, Action OnFetchCompleted)
    {
        try
        {
            if (!isInited)
            {
                isInited = true;
                // The surrounding try covers only starting the task; exceptions inside this
                // continuation are not caught by it.
                FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
                {
                    // Status is read again after the fix-up attempt, and only Available continues
                    // to initialization.
                    dependencyStatus = FirebaseApp.CheckDependencies();
                    if (dependencyStatus == DependencyStatus.Available)
                    {
                        InitializeFirebase(firebaseUrl, reloadCycleInDay, OnFetchCompleted);
                    }
                    else
                    {
                        Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
                    }
                });
            }
        }
        catch (Exception e)
        {
        }
    }

    public void InitDefault()
    {
        // Getters return these defaults until fetched values are activated. Keys use enum member
        // names, so renaming a RemoteConfigKey member changes the remote key;
        // subscription_controller defaults to 0, the first subscription tier.
        FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object>()
        {
            {RemoteConfigKey.spend_users_show_ads_handler.ToString(), DEFAUT_SHOW_ADS_HANDLER},
            {RemoteConfigKey.show_ads_handler.ToString(), DEFAUT_SHOW_ADS_HANDLER},
            {RemoteConfigKey.spend_users_get_crystal_percent.ToString(),  0.1f},
            {RemoteConfigKey.not_spend_users_get_crystal_percent.ToString(), 0.1f},
            {RemoteConfigKey.spend_users_get_crystal_downrate.ToString(),  2},
            {RemoteConfigKey.not_spend_users_get_crystal_downrate.ToString(),  2},
            {RemoteConfigKey.not_spend_users_gold_index.ToString(), 2},
            {RemoteConfigKey.spend_users_gold_index.ToString(),  2},
            {RemoteConfigKey.admob_mediation_show_percentage.ToString(),  50},
            {RemoteConfigKey.inter_video_delay_cycle.ToString(), 1800},
            {RemoteConfigKey.not_spend_show_inter_duration.ToString(),  1000},
            {RemoteConfigKey.type_best_sale_crystal.ToString(),  1},
            {RemoteConfigKey.first_crystal_price.ToString(), 2},
            {RemoteConfigKey.first_starter_pack_price.ToString(), 3},
            {RemoteConfigKey.active_one_time_offer.ToString(), false},
            {RemoteConfigKey.rate_recommend_popup.ToString(), 100},
            {RemoteConfigKey.starter_pack_group.ToString(), 2},
            {RemoteConfigKey.starter_pack1_type.ToString(), 4},
            {RemoteConfigKey.slow_motion_ratio.ToString(), 0.1f},
            {RemoteConfigKey.difficult_affect.ToString(), true},
            {RemoteConfigKey.pvp_difficult_affect.ToString(), true},
            {RemoteConfigKey.rate_inapp_endgame_show.ToString(), 100},
            {RemoteConfigKey.show_logic_button_gold_revive.ToString(), 0},
            {RemoteConfigKey.show_video_turn2_revive.ToString(), 0},
            {RemoteConfigKey.subscription_controller.ToString(), 0},
            {RemoteConfigKey.show_video_x2reward.ToString(), 1},
            {RemoteConfigKey.win_point_pvp_difficult_config.ToString(), 0},
            {RemoteConfigKey.unlock_endless_level.ToString(), 10},
            {RemoteConfigKey.tutorial_boss_config.ToString(), 0},
            {RemoteConfigKey.show_best_sale_crystal_low.ToString(), 1},
            {RemoteConfigKey.spend_user.ToString(), 0},
            {RemoteConfigKey.not_spend_user.ToString(), 0},
            {RemoteConfigKey.max_crystal_bonus_video.ToString(), 1},
            {RemoteConfigKey.offset_percent_gold_revive.ToString(), 5},
            {RemoteConfigKey.rate_DailyTask_X2Reward.ToString(), 50},
            {RemoteConfigKey.rate_Spin_X2Reward.ToString(), 50},
            {RemoteConfigKey.rate_Weeky_X2Reward.ToString(), 50},
            {RemoteConfigKey.rate_DailyGift_X2Reward.ToString(), 50},
            {RemoteConfigKey.pvp_play_fee.ToString(), 0},
            {RemoteConfigKey.on_off_DailyGift_X2Reward_HotItem.ToString(), 0},
            {RemoteConfigKey.on_off_DailyTask_X2Reward_Task3.ToString(), 0},
            {RemoteConfigKey.on_off_DailyTask_X2Reward_Task5.ToString(), 0},
            {RemoteConfigKey.cooldown_Popup_Inapp.ToString(), 600},
            {RemoteConfigKey.on_off_Vip1_LastUpgrade.ToString(), 1},
            {RemoteConfigKey.cooldown_First_VideoBonus.ToString(), 300},
            {RemoteConfigKey.cooldown_FreeGold_Video.ToString(), 1800},
            {RemoteConfigKey.start_spam_level_inter.ToString(), 5},
            {RemoteConfigKey.cycle_check_spam_inter.ToString(), 1800},
            {RemoteConfigKey.spam_inter_rate.ToString(), 100 },
            {RemoteConfigKey.is_accept_spam_show_inter.ToString(), 0 },
            {RemoteConfigKey.day_starterpack.ToString(), 2 },
            {RemoteConfigKey.position_subscription_shop.ToString(), 0 },
            {RemoteConfigKey.min_sync_game_progress_durarion_in_seconds.ToString(), 300 },
            {RemoteConfigKey.time_delay_start_show_inter.ToString(), 0 },
            {RemoteConfigKey.offset_time_spam_inter.ToString(), 100 },
            {RemoteConfigKey.check_vip_for_starterpack.ToString(), 1 },
            {RemoteConfigKey.time_grateful.ToString(), 24 },
            {RemoteConfigKey.on_off_grateful.ToString(), 1 },
            {RemoteConfigKey.on_off_pvp_season.ToString(), 0 },
            {RemoteConfigKey.rate_sale_or_normal.ToString(), 100 },
            {RemoteConfigKey.daily_video_reward.ToString(), "1000,2000,1" },
            {RemoteConfigKey.daily_video_number_stage.ToString(), "1,5,10" },
            {RemoteConfigKey.daily_video_reward_day123.ToString(), "1000,2000,4000" },
            {RemoteConfigKey.daily_quest_reward_day12.ToString(), "500,2000,5000" },
            {RemoteConfigKey.daily_quest_reward_day34.ToString(), "500,1,2" },
            {RemoteConfigKey.daily_quest_reward_day5.ToString(), "1000,1,11" },
            {RemoteConfigKey.on_off_gold_pack.ToString(), 0 }
        });
    }
    void InitializeFirebase(string firebaseUrl, int reloadCycleInDay, Action OnFetchCompleted)
    {
        var app = FirebaseApp.DefaultInstance;
        // The URL passed in is set first, then replaced by the app options' URL when that is not
        // null.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(app, firebaseUrl);
        if (app.Options.DatabaseUrl != null)
            FirebaseEditorExtensions.SetEditorDatabaseUrl(app, app.Options.DatabaseUrl);
        InitRemoteConfig(reloadCycleInDay, OnFetchCompleted);
    }

    public void InitRemoteConfig(int reloadCycleInDay, Action OnFetchCompleted)
    {
        this.OnFetchCompleted = OnFetchCompleted;
        // Defaults are set first so getters fall back to them whether or not a fetch later
        // succeeds.
        InitDefault();
        bool needsFetch = false;
        if (FirebaseRemoteConfig.Info.LastFetchStatus == LastFetchStatus.Success)
        {
            // Example: with reloadCycleInDay 1 and a successful fetch at 10:00, the fetched values
            // are activated and reused until 10:00 the next day, after which FetchAsync runs.
            if (DateTime.Compare(DateTime.Now, FirebaseRemoteConfig.Info.FetchTime + new TimeSpan(reloadCycleInDay, 0, 0, 0)) > 0)
            {
                needsFetch = true;
            }
            else
            {
                FirebaseRemoteConfig.ActivateFetched();
            }
        }
        else
        {
            // Any last status other than Success forces a fetch.
            needsFetch = true;
        }
        if (needsFetch)
        {
            FetchAsync();
        }
        else
        {
            // Without a fetch the callback runs synchronously inside this call.
            if (OnFetchCompleted != null)
            {
                OnFetchCompleted();
            }
        }
    }

    public void FetchAsync()
    {
        try
        {
            FirebaseRemoteConfig.FetchAsync(FirebaseRemoteConfig.DefaultCacheExpiration)
                                    .ContinueWith(task =>
                                    {
                                        // Task-state branches are empty; the outcome is read from
                                        // FirebaseRemoteConfig.Info instead.
                                        if (task.IsCanceled)
                                        {
                                        }
                                        else if (task.IsFaulted)
                                        {
                                        }
                                        else if (task.IsCompleted)
                                        {
                                        }
                                        var info = FirebaseRemoteConfig.Info;
                                        switch (info.LastFetchStatus)
                                        {
                                            case LastFetchStatus.Success:
                                                // Only a successful fetch activates new values; on
                                                // failure or pending the previously active values
                                                // and defaults stay in use.
                                                bool isFetchedDataActivated = FirebaseRemoteConfig.ActivateFetched();

                                                break;
                                            case LastFetchStatus.Failure:
                                                switch (info.LastFetchFailureReason)
                                                {
                                                    case FetchFailureReason.Error:

                                                        break;
                                                    case FetchFailureReason.Throttled:

                                                        break;
                                                }
                                                break;
                                            case LastFetchStatus.Pending:

                                                break;
                                        }
                                        // The callback runs on every outcome, so callers cannot
                                        // tell success from failure through it.
                                        if (OnFetchCompleted != null)
                                        {
                                            OnFetchCompleted();
                                        }
                                    });
        }
        catch (Exception e)
        {

        }
    }

    public string GetStringValue(RemoteConfigKey key)
    {
        try
        {
            var value = FirebaseRemoteConfig.GetValue(key.ToString());
            return value.StringValue;
        }
        catch (Exception e)
        {
            return string.Empty;
        }
    }

    public bool GetBoolValue(RemoteConfigKey key)
    {
        try
        {
            var value = FirebaseRemoteConfig.GetValue(key.ToString()).BooleanValue;
            // Logs an error when difficult_affect reads false, its default being true; a thrown
            // exception returns false without logging.
            if (key == RemoteConfigKey.difficult_affect && !value)
                Debug.LogError("KEY difficult_affect = false");

            return value;
        }
        catch (Exception e)
        {
            return false;
        }
    }

    public int GetIntValue(RemoteConfigKey key)
    {
        try
        {
            var value = FirebaseRemoteConfig.GetValue(key.ToString());
            // The long is cast to int; on an exception 0 is returned, matching several defaults
            // such as subscription_controller.
            return (int)value.LongValue;
        }
        catch (Exception e)
        {
            return 0;
        }
    }

    public float GetFloatValue(RemoteConfigKey key)
    {
        try
        {
            var value = FirebaseRemoteConfig.GetValue(key.ToString());
            return (float)(value.DoubleValue);
        }
        catch (Exception e)
        {
            return 0;
        }
    }

    public bool IsSpendUserGroup()
    {
        // Any value other than the marker, including the empty string returned on failure, counts
        // as the spend-user group.
        return GetStringValue(RemoteConfigKey.spend_users_show_ads_handler).Equals(DEFAUT_SHOW_ADS_HANDLER) == false;
    }

    public bool IsPredictSpendUser()
    {
        // Both predictions require exactly 1, so with the defaults of 0 both are false.
        return GetIntValue(RemoteConfigKey.spend_user) == 1;
    }
    public bool IsPredictNotSpendUser()
    {
        return GetIntValue(RemoteConfigKey.not_spend_user) == 1;
    }

    public bool IsLocalSpendUser()
    {
        // Any nonzero VIP value stored locally counts as spending; a missing value reads as 0.
        return (DecodeData.Get(GAMESTATE.VIP, 0) != 0);
    }
}
