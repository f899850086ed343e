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

    public static int vip, numBoom, numLife, numShield, typeActiveBomb, typeActiveInvi, shipRecommend, droneSpecialMode;
    public static bool activeBoom, isPassCampaign, isShowBoosterPopup, isQuestAvaiable, isRecommendShowFirst, isCurrentEvent;
    public static bool allowClickShop = true;
    public static int rateRecommendPopup = 100, rate_Weeky_X2Reward = 50, showLogicReviveGold, showVideoTurn2Rivive;
    public static int max_crystal_bonus_video = 1, offset_percent_gold_revive = 5, checkWatchVideoBonus;

    /// <summary>
    /// Seconds to wait before each weekly quest, by quest number less one.
    /// </summary>
    public static int[] timeCooldownQuest = { 0, 3600, 3600, 7200, 7200, 10800, 10800, 14400, 14400, 21600, 21600, 28800 };

    /// <summary>
    /// When the current weekly quest cycle ends; UpdateTimeWeekyQuest sets it.
    /// </summary>
    public static System.DateTime timeRemainQuest;

    public System.DateTime ReadTimestamp(string key, System.DateTime defaultValue)
    {
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        return temp == 0 ? defaultValue : System.DateTime.FromBinary(temp);
    }

    public void WriteTimestamp(string key, System.DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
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
        vip = DecodeData.Get(GAMESTATE.VIP, 0);
        numPower = PlayerPrefs.GetInt("NumPower", 0);
        numSuper = PlayerPrefs.GetInt("NumSuper", 0);
        numLife = PlayerPrefs.GetInt("NumLife", 0);
        numBoom = PlayerPrefs.GetInt("NumBoom", 0);
        numShield = PlayerPrefs.GetInt("NumShield", 0);
    }

    /// <summary>
    /// Saves a booster stock; countUse counts one booster used toward the achievements.
    /// </summary>
    public void UpdateNumPower(bool countUse)
    {
        SaveNum("NumPower", numPower, countUse);
    }

    public void UpdateNumSuper(bool countUse)
    {
        SaveNum("NumSuper", numSuper, countUse);
    }

    public void UpdateNumLife(bool countUse)
    {
        SaveNum("NumLife", numLife, countUse);
    }

    public void UpdateNumBoom(bool countUse)
    {
        SaveNum("NumBoom", numBoom, countUse);
    }

    public void UpdateNumShield(bool countUse)
    {
        SaveNum("NumShield", numShield, countUse);
    }

    void SaveNum(string key, int value, bool countUse)
    {
        PlayerPrefs.SetInt(key, value);
        if (countUse)
        {
            AchivermentManager.coutBoosterUse++;
            Singleton<AchivermentManager>.Instance.UpdateData();
        }
    }

    /// <summary>
    /// All stars won in the campaign: each level keeps the best of its three stars.
    /// </summary>
    public int GetAllCurrentStar()
    {
        int total = 0;
        for (int i = 1; i <= SyncDataUtil.MAX_LEVEL; i++)
            total += PlayerPrefs.GetInt("StarLevel" + i, 0);
        return total;
    }

    /// <summary>
    /// An in-app offer may show again once its cooldown since the last one has passed.
    /// </summary>
    public bool CheckShowPopupInapp()
    {
        System.DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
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
        System.DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
        timeRemainQuest = ReadTimestamp("TimeWeekyQuest", now).AddDays(7);
    }

    public int GetTicketMiniship()
    {
        return PlayerPrefs.GetInt("TicketMiniship", 0);
    }

    public void SetTicketMiniship(int value)
    {
        PlayerPrefs.SetInt("TicketMiniship", GetTicketMiniship() + value);
    }

    public int GetPiece()
    {
        return PlayerPrefs.GetInt("PieceMiniship", 0);
    }

    public void AddPiece(int value)
    {
        PlayerPrefs.SetInt("PieceMiniship", GetPiece() + value);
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

    public void AddNormalChest(int value)
    {
        PlayerPrefs.SetInt("NormalChest", PlayerPrefs.GetInt("NormalChest", 0) + value);
    }

    public void AddEpicChest(int value)
    {
        PlayerPrefs.SetInt("EpicChest", PlayerPrefs.GetInt("EpicChest", 0) + value);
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
    /// Crystals that buy this much gold: one crystal per 100 gold, rounded up.
    /// </summary>
    public int GetCrystalFromGold(int gold)
    {
        return (gold + 99) / 100;
    }

    /// <summary>
    /// Players whose gold is worth at least their crystals are short of crystal rather than gold.
    /// </summary>
    public GroupGoldCrystal GetGroupNeedGoldCrystal()
    {
        return GetCrystalFromGold(DecodeData.Get(GAMESTATE.GOLD, 0)) >= DecodeData.Get(GAMESTATE.CRYSTAl, 0) ? GroupGoldCrystal.CRYSTAL : GroupGoldCrystal.GOLD;
    }

    public void SetCountClickVideoReward()
    {
        PlayerPrefs.SetInt("CountClickVideoReward", PlayerPrefs.GetInt("CountClickVideoReward", 0) + 1);
    }

    public void SetDailyVideoWatched(int value)
    {
        PlayerPrefs.SetInt("DailyVideoWatched", PlayerPrefs.GetInt("DailyVideoWatched", 0) + value);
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
}
