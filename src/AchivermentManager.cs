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
        playWorldBoss = PlayerPrefs.GetInt("playWorldBoss", 0);
        timesKillboss = PlayerPrefs.GetInt("timesKillboss", 0);
        coutChickenKill = PlayerPrefs.GetInt("coutChickenKill", 0);
        achievements = WeekyQuestManager.loadData("01 QuarelixJson/Achievement");
        if (LoadDoneEvent != null)
            LoadDoneEvent();
    }

    public void UpdateData()
    {
        PlayerPrefs.SetInt("coutBoosterUse", coutBoosterUse);
        PlayerPrefs.SetInt("playWorldBoss", playWorldBoss);
        PlayerPrefs.SetInt("timesKillboss", timesKillboss);
        PlayerPrefs.SetInt("coutChickenKill", coutChickenKill);
    }

    public static int timesKillboss, coutChickenKill;

    public static int playWorldBoss;
}
