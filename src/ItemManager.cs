using System;
using FB_Prirobex;
using UnityEngine;
using Firebase.Analytics;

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

    public static ItemManager Instance
    {
        get { return Singleton<ItemManager>.Instance; }
    }

    public static int numLife, numBoom, numShield, tournamentLeague, idPackSub;
    public static bool isIphoneX, isIpad, isHome, isShowDailyQuest, isAnimGoldReceive;
    public static bool isClickTabBestSale, isDialogInappShow, isSubcriptionShow, isPVPInappShow;

    public void UpdateNumPower(bool isSync = false)
    {
        PlayerPrefs.SetInt("NumPower", numPower);
    }

    public void UpdateNumSuper(bool isSync = false)
    {
        PlayerPrefs.SetInt("NumSuper", numSuper);
    }

    public void UpdateNumLife(bool isSync = false)
    {
        PlayerPrefs.SetInt("NumLife", numLife);
    }

    public void UpdateNumBoom(bool isSync = false)
    {
        PlayerPrefs.SetInt("NumBoom", numBoom);
    }

    public void UpdateNumShield(bool isSync = false)
    {
        PlayerPrefs.SetInt("NumShield", numShield);
    }

    public void AddEpicChest(int count)
    {
        PlayerPrefs.SetInt("EpicChest", PlayerPrefs.GetInt("EpicChest", 0) + count);
    }

    public void AddNormalChest(int count)
    {
        PlayerPrefs.SetInt("NormalChest", PlayerPrefs.GetInt("NormalChest", 0) + count);
    }

    /// <summary>
    /// The number of days the game was played on, today included.
    /// </summary>
    public int GetDayTotalPlay()
    {
        string today = TimeFromToGoogle.Instance.Now().ToString("yyyyMMdd");
        if (PlayerPrefs.GetString("LastDayPlay", string.Empty) != today)
        {
            PlayerPrefs.SetString("LastDayPlay", today);
            PlayerPrefs.SetInt("DayTotalPlay", PlayerPrefs.GetInt("DayTotalPlay", 0) + 1);
        }
        return PlayerPrefs.GetInt("DayTotalPlay", 0);
    }

    public void SetCountClickVideoReward()
    {
        PlayerPrefs.SetInt("CountClickVideoReward", PlayerPrefs.GetInt("CountClickVideoReward", 0) + 1);
    }

    public static bool isQuestAvaiable, isTryNowEvent, activeBoom, allowClickShop = true;
    public static int typeActiveBomb, typeActiveInvi;

    /// <summary>
    /// A time saved with DateTime.ToBinary under key, or defaultValue when none is saved.
    /// </summary>
    public DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        long binary = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        return binary == 0 ? defaultValue : DateTime.FromBinary(binary);
    }

    public void SetDailyVideoWatched(int count)
    {
        PlayerPrefs.SetInt("DailyVideoWatched", PlayerPrefs.GetInt("DailyVideoWatched", 0) + count);
    }

    /// <summary>
    /// The player's in-app group: the number of store purchases made, up to 4.
    /// </summary>
    public int GetGroupUserInapp()
    {
        return Mathf.Min(PlayerPrefs.GetInt("CountInapp", 0), 4);
    }

    /// <summary>
    /// 1 once the one-time offer of the crystal pack has been bought.
    /// </summary>
    public int GetOneTimeOffer(int pack)
    {
        return PlayerPrefs.GetInt("OneTimeOffer" + pack, 0);
    }

    public void SetOneTimeOffer(int pack)
    {
        PlayerPrefs.SetInt("OneTimeOffer" + pack, 1);
    }

    public int GetCountShowSub(int idPack)
    {
        return PlayerPrefs.GetInt("CountShowSub" + idPack, 0);
    }

    public void SetCountShowSub(int idPack, int count)
    {
        PlayerPrefs.SetInt("CountShowSub" + idPack, count);
    }

    /// <summary>
    /// Crystals worth the gold: one crystal per 100 gold, rounded up.
    /// </summary>
    public int GetCrystalFromGold(int gold)
    {
        return (gold + 99) / 100;
    }

    /// <summary>
    /// The stars won over all campaign levels (saved per level under PASS_CAMPAIGN).
    /// </summary>
    public int GetAllCurrentStar()
    {
        int star = 0;
        for (int i = 1; i <= SyncDataUtil.MAX_LEVEL; i++)
        {
            star += DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + i, 0);
        }
        return star;
    }

    /// <summary>
    /// Moves the boss levels seen, saved plainly by older versions, to the encoded key.
    /// </summary>
    public void UpdateValueBoss()
    {
        DecodeData.Set(GAMESTATE.LEVEL_BOSS, Mathf.Max(DecodeData.Get(GAMESTATE.LEVEL_BOSS, 0), PlayerPrefs.GetInt("LevelBossSee", 0)));
    }

    public static int combatPower;
    public static PvPMode pvpMode;

    public static DateTime ConvertTimestampToUTCtime(long timestampMs)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(timestampMs).UtcDateTime;
    }

    public void AddNormalChest(int number, CollectChest from)
    {
        AddNormalChest(number);
        LogCollectChest(number, from);
    }

    public void AddEpicChest(int number, CollectChest from)
    {
        AddEpicChest(number);
        LogCollectChest(number, from);
    }

    void LogCollectChest(int number, CollectChest from)
    {
        FirebaseAnalytics.LogEvent("collect_chest", new Parameter(from.ToString(), number.ToString()));
    }

    public void AddPiece(int number)
    {
        PlayerPrefs.SetInt("PieceMiniship", GetPiece() + number);
    }

    public void SetTicketMiniship(int number)
    {
        PlayerPrefs.SetInt("TicketMiniship", PlayerPrefs.GetInt("TicketMiniship", 0) + number);
    }

    public void SetSuperWing(int index, int value)
    {
        PlayerPrefs.SetInt("SuperWing" + index, value);
    }

    public void SetSuperWingUsing(int index)
    {
        PlayerPrefs.SetInt("SuperWingUsing", index);
    }

    public static bool checkDrop;
    public static int droneSpecialMode, countAvaiableMini, enemyDeathCount, spawBonusIndex;
    public static float rate_Slow_Motion = 0.3f, dropRateQuest, totalDameInTurn;
    public static CPRange activeTourCP = CPRange.Range_1;

    /// <summary>
    /// The lucky items collected so far, kept in the saved values.
    /// </summary>
    public int GetCollectLucky()
    {
        return PlayerPrefs.GetInt("CollectLucky", 0);
    }

    public void SetCollectLucky(int count)
    {
        PlayerPrefs.SetInt("CollectLucky", GetCollectLucky() + count);
    }

    public int secFreeSpin;

    public static string daily_quest_reward = "1000,1,11";

    public static string daily_video_reward
    {
        get { return FBRemoteConfigManager.Instance.GetStringValue(RemoteConfigKey.daily_video_reward); }
    }

    public static string daily_video_number_stage
    {
        get { return FBRemoteConfigManager.Instance.GetStringValue(RemoteConfigKey.daily_video_number_stage); }
    }

    public static int rate_DailyTask_X2Reward
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.rate_DailyTask_X2Reward); }
    }

    public static int on_off_DailyTask_X2Reward_Task3
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.on_off_DailyTask_X2Reward_Task3); }
    }

    public static int on_off_DailyTask_X2Reward_Task5
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.on_off_DailyTask_X2Reward_Task5); }
    }

    public static int packBestSaling
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.type_best_sale_crystal); }
    }

    /// <summary>
    /// Rewarded videos watched today; DailyQuestManager clears it on a new day.
    /// </summary>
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

    public static int vip
    {
        get { return DecodeData.Get(GAMESTATE.VIP, 0); }
    }

    public static int on_off_gold_pack
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.on_off_gold_pack); }
    }

    public static int position_subscription_shop
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.position_subscription_shop); }
    }

    public static int firstCrystalPrice
    {
        get { return FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.first_crystal_price); }
    }

    public static bool isOneTimeOffer
    {
        get { return FBRemoteConfigManager.Instance.GetBoolValue(RemoteConfigKey.active_one_time_offer); }
    }

    public static int shipRecommend;
    public static bool isPassCampaign, isShowBoosterPopup, isRecommendShowFirst, isCurrentEvent;
    public static int rateRecommendPopup = 100, rate_Weeky_X2Reward = 50, showLogicReviveGold, showVideoTurn2Rivive;
    public static int max_crystal_bonus_video = 1, offset_percent_gold_revive = 5, checkWatchVideoBonus;

    /// <summary>
    /// Seconds to wait before each weekly quest, by quest number less one.
    /// </summary>
    public static int[] timeCooldownQuest = { 0, 3600, 3600, 7200, 7200, 10800, 10800, 14400, 14400, 21600, 21600, 28800 };

    /// <summary>
    /// When the current weekly quest cycle ends; UpdateTimeWeekyQuest sets it.
    /// </summary>
    public static DateTime timeRemainQuest;

    public void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }

    void Start()
    {
        UpdateData();
    }

    /// <summary>
    /// Reloads the equipped skins, the VIP tier and the booster stocks from the saved values.
    /// </summary>
    public void UpdateData()
    {
        indexSkinSpaceship1 = PlayerPrefs.GetInt("SkinActive1", 0);
        indexSkinSpaceship2 = PlayerPrefs.GetInt("SkinActive2", 0);
        indexSkinSpaceship3 = PlayerPrefs.GetInt("SkinActive3", 0);
        indexSkinSpaceship4 = PlayerPrefs.GetInt("SkinActive4", 0);
        indexSkinSpaceship5 = PlayerPrefs.GetInt("SkinActive5", 0);
        indexSkinSpaceship6 = PlayerPrefs.GetInt("SkinActive6", 0);
        indexSkinSpaceship7 = PlayerPrefs.GetInt("SkinActive7", 0);
        indexSkinSpaceship8 = PlayerPrefs.GetInt("SkinActive8", 0);
        indexSkinSpaceship9 = PlayerPrefs.GetInt("SkinActive9", 0);
        indexSkinSpaceship10 = PlayerPrefs.GetInt("SkinActive10", 0);
        numPower = PlayerPrefs.GetInt("NumPower", 0);
        numSuper = PlayerPrefs.GetInt("NumSuper", 0);
        numLife = PlayerPrefs.GetInt("NumLife", 0);
        numBoom = PlayerPrefs.GetInt("NumBoom", 0);
        numShield = PlayerPrefs.GetInt("NumShield", 0);
    }

    /// <summary>
    /// An in-app offer may show again once its cooldown since the last one has passed.
    /// </summary>
    public bool CheckShowPopupInapp()
    {
        DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
        if (ReadTimestamp("TimeShowPopupInapp", now) > now)
            return false;
        WriteTimestamp("TimeShowPopupInapp", now.AddSeconds(600));
        return true;
    }

    public int GetCurrentWeek()
    {
        return PlayerPrefs.GetInt("CurrentWeek", 1);
    }

    public int GetCurrentWeekyQuest()
    {
        return PlayerPrefs.GetInt("CurrentWeekyQuest", 1);
    }

    /// <summary>
    /// Moves on to the next weekly quest, or back to the first of the next week's cycle.
    /// </summary>
    public void SetCurrentWeekyQuest(bool isReset)
    {
        if (isReset)
        {
            PlayerPrefs.SetInt("CurrentWeekyQuest", 1);
            PlayerPrefs.SetInt("CurrentWeek", GetCurrentWeek() + 1);
        }
        else
            PlayerPrefs.SetInt("CurrentWeekyQuest", GetCurrentWeekyQuest() + 1);
    }

    public int GetItemWeekyQuest()
    {
        return PlayerPrefs.GetInt("ItemWeekyQuest", 0);
    }

    public void SetItemWeekyQuest(int value)
    {
        PlayerPrefs.SetInt("ItemWeekyQuest", value);
    }

    /// <summary>
    /// A weekly cycle lasts seven days from the time it started.
    /// </summary>
    public void UpdateTimeWeekyQuest()
    {
        DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
        timeRemainQuest = ReadTimestamp("TimeWeekyQuest", now).AddDays(7);
    }

    public int GetTicketMiniship()
    {
        return PlayerPrefs.GetInt("TicketMiniship", 0);
    }

    public int GetPiece()
    {
        return PlayerPrefs.GetInt("PieceMiniship", 0);
    }

    /// <summary>
    /// 1 when the drone, counted from 1, is owned.
    /// </summary>
    public int GetMiniShip(int drone)
    {
        return DecodeData.Get(GAMESTATE.MINI_SHIP + drone, 0);
    }

    public void SetMiniShip(int drone)
    {
        DecodeData.Set(GAMESTATE.MINI_SHIP + drone, 1);
    }

    public int GetPowerMiniShip(int drone)
    {
        return DecodeData.Get(GAMESTATE.POWER_MINI_SHIP + drone, 0);
    }

    /// <summary>
    /// Raises the drone's power level by one.
    /// </summary>
    public void SetPowerMiniShip(int drone)
    {
        DecodeData.Set(GAMESTATE.POWER_MINI_SHIP + drone, GetPowerMiniShip(drone) + 1);
    }

    /// <summary>
    /// The ship mission of a special level: 1 once passed.
    /// </summary>
    public int GetPassLevelSpecial(int level)
    {
        return PlayerPrefs.GetInt("PassLevelSpecial" + level, 0);
    }

    public int GetPassSkinSpecial(int level)
    {
        return PlayerPrefs.GetInt("PassSkinSpecial" + level, 0);
    }

    /// <summary>
    /// How many modes of the drone mission are cleared; the next mode to clear has this number.
    /// </summary>
    public int GetPassDroneSpecial(int level)
    {
        return PlayerPrefs.GetInt("PassDroneSpecial" + level, 0);
    }

    public void SetPassDroneSpecial(int level, int value)
    {
        PlayerPrefs.SetInt("PassDroneSpecial" + level, value);
    }

    /// <summary>
    /// Players whose gold is worth at least their crystals are short of crystal rather than gold.
    /// </summary>
    public GroupGoldCrystal GetGroupNeedGoldCrystal()
    {
        return GetCrystalFromGold(DecodeData.Get(GAMESTATE.GOLD, 0)) >= DecodeData.Get(GAMESTATE.CRYSTAl, 0) ? GroupGoldCrystal.CRYSTAL : GroupGoldCrystal.GOLD;
    }

    /// <summary>
    /// Bonus offers skipped in a row; 0 clears the count, any other value adds to it.
    /// </summary>
    public int GetTurnDontWatchVideo()
    {
        return PlayerPrefs.GetInt("TurnDontWatchVideo", 0);
    }

    public void SetTurnDontWatchVideo(int value)
    {
        PlayerPrefs.SetInt("TurnDontWatchVideo", value == 0 ? 0 : GetTurnDontWatchVideo() + value);
    }

    /// <summary>
    /// Crystals won by bonus videos today.
    /// </summary>
    public int GetTimeReceiveCrystal()
    {
        return PlayerPrefs.GetInt("TimeReceiveCrystal" + Singleton<TimeFromToGoogle>.Instance.Now().ToString("yyyyMMdd"), 0);
    }

    public void SetTimeReceiveCrystal(int value)
    {
        PlayerPrefs.SetInt("TimeReceiveCrystal" + Singleton<TimeFromToGoogle>.Instance.Now().ToString("yyyyMMdd"), value);
    }

    /// <summary>
    /// The world boss damage of all turns so far.
    /// </summary>
    public static float totalDameBossWorld;

    /// <summary>
    /// True once offset_time_spam_inter seconds have passed since the last interstitial.
    /// </summary>
    public bool CheckSpamInter()
    {
        return Time.realtimeSinceStartup - timeSpamInter >= TSingleton<FBRemoteConfigManager>.Instance.GetIntValue(RemoteConfigKey.offset_time_spam_inter);
    }
}
