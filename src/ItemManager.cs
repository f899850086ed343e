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

    public static bool activeBoom, isQuestAvaiable, checkDrop;
    public static int typeActiveBomb, typeActiveInvi, droneSpecialMode, countAvaiableMini, enemyDeathCount, spawBonusIndex;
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
}
