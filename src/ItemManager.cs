using System;
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// Keeps the player's items and control settings.
/// </summary>
public class ItemManager : MonoBehaviour
{
    public static bool isDrag;
    public static bool isBottom;
    public static bool isShowDailyGift;

    float timeSpamInter;

    /// <summary>
    /// Pausing the audio listener mutes the game, as while an ad is on screen.
    /// </summary>
    public static bool pausAudioListener
    {
        get { return AudioListener.pause; }
        set { AudioListener.pause = value; }
    }

    public void ResetTimeSpamInter()
    {
        timeSpamInter = Time.realtimeSinceStartup;
    }

    public void SetOpenVideoReward()
    {
        PlayerPrefs.SetInt("OpenVideoReward", PlayerPrefs.GetInt("OpenVideoReward", 0) + 1);
    }

    public void SetCountVideoReward()
    {
        PlayerPrefs.SetInt("CountVideoReward", PlayerPrefs.GetInt("CountVideoReward", 0) + 1);
    }

    public static int startShip, shipTryNow, miniShipTryNow, levelSpecial, levelDroneSpecial, numPower, numSuper;
    public static int pvpRandomShip = -1;
    public static int indexSkinSpaceship1, indexSkinSpaceship2, indexSkinSpaceship3, indexSkinSpaceship4, indexSkinSpaceship5;
    public static int indexSkinSpaceship6, indexSkinSpaceship7, indexSkinSpaceship8, indexSkinSpaceship9, indexSkinSpaceship10;
    public static bool life, isInvi, activeInvi, powerUp, superPower;
    public static bool isSpecialMode, isSpecialSkin, isSpecialDrone, isPvpFullSkill;

    /// <summary>
    /// A PvP battle on a randomly given ship (pvpRandomShip) rather than the player's own.
    /// </summary>
    public static bool IsPVPRandomShip()
    {
        return pvpRandomShip >= 0;
    }

    /// <summary>
    /// The super wing the player has chosen, counted from 1.
    /// </summary>
    public int GetSuperWingUsing()
    {
        return PlayerPrefs.GetInt("SuperWingUsing", 1);
    }

    public static bool isShowDailyQuest;
    public static bool isIpad;
    public static int vip;
    public int secFreeSpin;

    /// <summary>
    /// Remote config values, at their defaults until the config is applied.
    /// </summary>
    public static string daily_quest_reward = "1000,1,11", daily_video_reward = "1000,2000,1", daily_video_number_stage = "1,5,10";
    public static int rate_DailyTask_X2Reward = 50, on_off_DailyTask_X2Reward_Task3, on_off_DailyTask_X2Reward_Task5;

    /// <summary>
    /// Rewarded videos watched today; DailyQuestManager clears it on a new day.
    /// </summary>
    public void SetDailyVideoWatched(int add)
    {
        PlayerPrefs.SetInt("DailyVideoWatched", GetDailyVideoWatched() + add);
    }

    public int GetDailyVideoWatched()
    {
        return PlayerPrefs.GetInt("DailyVideoWatched", 0);
    }

    public int GetDailyVideoClaimed(int index)
    {
        return PlayerPrefs.GetInt("DailyVideoClaimed" + index, 0);
    }

    public void SetDailyVideoClaimed(int index, int value)
    {
        PlayerPrefs.SetInt("DailyVideoClaimed" + index, value);
    }

    /// <summary>
    /// The number of days the game was played on, counting today; DailyQuestManager counts them.
    /// </summary>
    public int GetDayTotalPlay()
    {
        return PlayerPrefs.GetInt("DayTotalPlay", 0);
    }

    public void AddNormalChest(int value, CollectChest collect)
    {
        PlayerPrefs.SetInt("NormalChest", PlayerPrefs.GetInt("NormalChest", 0) + value);
        FirebaseAnalytics.LogEvent("collect_chest", new Parameter("source", collect.ToString()), new Parameter("value", value.ToString()));
    }

    /// <summary>
    /// A time stored as DateTime binary text; a missing key or "0" gives defaultValue.
    /// </summary>
    public DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        long temp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        return temp == 0 ? defaultValue : DateTime.FromBinary(temp);
    }
}
