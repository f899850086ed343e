using System;
using UnityEngine;

/// <summary>
/// Loads the achievement table and keeps the counters that achievements track; UpdateData saves them.
/// </summary>
public class AchivermentManager : MonoBehaviour
{
    public static int coutBoosterUse;

    public event Action LoadDoneEvent;

    LitJson.JsonData achievements;

    void Start()
    {
        coutBoosterUse = PlayerPrefs.GetInt("coutBoosterUse", 0);
        achievements = WeekyQuestManager.loadData("01 QuarelixJson/Achievement");
        if (LoadDoneEvent != null)
            LoadDoneEvent();
    }

    public void UpdateData()
    {
        PlayerPrefs.SetInt("coutBoosterUse", coutBoosterUse);
    }

    /// <summary>
    /// The count of owned drones, which the drone achievement tracks.
    /// </summary>
    public void UpdateOwnDrone()
    {
        int own = 0;
        for (int i = 1; i <= SyncDataUtil.MAX_DRONE; i++)
            own += Singleton<ItemManager>.Instance.GetMiniShip(i);
        PlayerPrefs.SetInt("OwnDrone", own);
    }
}
