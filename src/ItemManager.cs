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

    public static int numBoom, numShield, numLife, combatPower;
    public static bool isIpad;
    public static PvPMode pvpMode;

    public static DateTime ConvertTimestampToUTCtime(long timestampMs)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(timestampMs).UtcDateTime;
    }

    public void UpdateNumPower()
    {
        PlayerPrefs.SetInt("NumPower", numPower);
    }

    public void UpdateNumSuper()
    {
        PlayerPrefs.SetInt("NumSuper", numSuper);
    }

    public void UpdateNumShield()
    {
        PlayerPrefs.SetInt("NumShield", numShield);
    }

    public void UpdateNumBoom()
    {
        PlayerPrefs.SetInt("NumBoom", numBoom);
    }

    public void UpdateNumLife()
    {
        PlayerPrefs.SetInt("NumLife", numLife);
    }

    public void AddNormalChest(int number, CollectChest from)
    {
        AddChest("NormalChest", number, from);
    }

    public void AddEpicChest(int number, CollectChest from)
    {
        AddChest("EpicChest", number, from);
    }

    void AddChest(string key, int number, CollectChest from)
    {
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + number);
        FirebaseAnalytics.LogEvent("collect_chest", new Parameter(from.ToString(), number.ToString()));
    }

    public void AddPiece(int number)
    {
        PlayerPrefs.SetInt("Piece", PlayerPrefs.GetInt("Piece", 0) + number);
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
}
