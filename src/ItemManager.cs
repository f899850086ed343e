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

    public static bool isQuestAvaiable, isTryNowEvent, activeBoom, allowClickShop = true;
    public static int typeActiveBomb, typeActiveInvi, numBoom, numShield, numLife;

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

    public void UpdateNumPower(bool sync)
    {
        PlayerPrefs.SetInt("NumPower", numPower);
    }

    public void UpdateNumBoom(bool sync)
    {
        PlayerPrefs.SetInt("NumBoom", numBoom);
    }

    public void UpdateNumShield(bool sync)
    {
        PlayerPrefs.SetInt("NumShield", numShield);
    }

    public void UpdateNumLife(bool sync)
    {
        PlayerPrefs.SetInt("NumLife", numLife);
    }

    /// <summary>
    /// Moves the boss levels seen, saved plainly by older versions, to the encoded key.
    /// </summary>
    public void UpdateValueBoss()
    {
        DecodeData.Set(GAMESTATE.LEVEL_BOSS, Mathf.Max(DecodeData.Get(GAMESTATE.LEVEL_BOSS, 0), PlayerPrefs.GetInt("LevelBossSee", 0)));
    }
}
