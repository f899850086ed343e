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

    /// <summary>
    /// World boss damage: in the turn being played, and the running total.
    /// </summary>
    public static float totalDameInTurn, totalDameBossWorld;

    public static int vip;

    public static System.DateTime ConvertTimestampToUTCtime(long milliseconds)
    {
        return System.DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).UtcDateTime;
    }

    /// <summary>
    /// True once offset_time_spam_inter seconds have passed since the last interstitial.
    /// </summary>
    public bool CheckSpamInter()
    {
        return Time.realtimeSinceStartup - timeSpamInter >= TSingleton<FBRemoteConfigManager>.Instance.GetIntValue(FB_Prirobex.RemoteConfigKey.offset_time_spam_inter);
    }

    public void SetDailyVideoWatched(int count)
    {
        PlayerPrefs.SetInt("DailyVideoWatched", PlayerPrefs.GetInt("DailyVideoWatched", 0) + count);
    }
}
