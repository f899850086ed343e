using System;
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

    public static ItemManager Instance
    {
        get { return Singleton<ItemManager>.Instance; }
    }

    public static int numLife, numBoom, numShield, vip, tournamentLeague, idPackSub;
    public static int on_off_gold_pack, position_subscription_shop, packBestSaling, firstCrystalPrice;
    public static bool isIphoneX, isIpad, isOneTimeOffer, isHome, isShowDailyQuest, isAnimGoldReceive;
    public static bool isClickTabBestSale, isDialogInappShow, isSubcriptionShow, isPVPInappShow;

    public void UpdateNumPower(bool isSync)
    {
        PlayerPrefs.SetInt("NumPower", numPower);
    }

    public void UpdateNumSuper(bool isSync)
    {
        PlayerPrefs.SetInt("NumSuper", numSuper);
    }

    public void UpdateNumLife(bool isSync)
    {
        PlayerPrefs.SetInt("NumLife", numLife);
    }

    public void UpdateNumBoom(bool isSync)
    {
        PlayerPrefs.SetInt("NumBoom", numBoom);
    }

    public void UpdateNumShield(bool isSync)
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

    /// <summary>
    /// World boss damage: in the turn being played, and the running total.
    /// </summary>
    public static float totalDameInTurn, totalDameBossWorld;

    public static DateTime ConvertTimestampToUTCtime(long milliseconds)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).UtcDateTime;
    }

    /// <summary>
    /// True once offset_time_spam_inter seconds have passed since the last interstitial.
    /// </summary>
    public bool CheckSpamInter()
    {
        return Time.realtimeSinceStartup - timeSpamInter >= TSingleton<FBRemoteConfigManager>.Instance.GetIntValue(FB_Prirobex.RemoteConfigKey.offset_time_spam_inter);
    }
}
