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
        achievements = WeekyQuestManager.loadData("01 QuarelixJson/Achievement");
        if (LoadDoneEvent != null)
            LoadDoneEvent();
    }

    public void UpdateData()
    {
        PlayerPrefs.SetInt("coutBoosterUse", coutBoosterUse);
        PlayerPrefs.SetInt("playWorldBoss", playWorldBoss);
    }

    public static int playWorldBoss;
}
