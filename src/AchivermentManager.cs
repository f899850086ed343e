using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the achievement table and keeps the counters that achievements track; UpdateData saves them.
/// The table has six rows per achievement, one per level; DataPerform gives one value per
/// achievement, negative for the boss-star ones (the stars needed on the boss of each row).
/// </summary>
public class AchivermentManager : MonoBehaviour
{
    public static int coutBoosterUse;

    public event Action LoadDoneEvent;

    LitJson.JsonData achievements;

    void Start()
    {
        coutBoosterUse = PlayerPrefs.GetInt("coutBoosterUse", 0);
        coutChickenKill = PlayerPrefs.GetInt("coutChickenKill", 0);
        timesKillboss = PlayerPrefs.GetInt("timesKillboss", 0);
        playWorldBoss = PlayerPrefs.GetInt("playWorldBoss", 0);
        achievements = WeekyQuestManager.loadData("01 QuarelixJson/Achievement");
        if (LoadDoneEvent != null)
            LoadDoneEvent();
    }

    public void UpdateData()
    {
        PlayerPrefs.SetInt("coutBoosterUse", coutBoosterUse);
        PlayerPrefs.SetInt("coutChickenKill", coutChickenKill);
        PlayerPrefs.SetInt("timesKillboss", timesKillboss);
        PlayerPrefs.SetInt("playWorldBoss", playWorldBoss);
    }

    public static int coutChickenKill, timesKillboss, playWorldBoss;

    int ownDrone, ownSkin, campaignStar;

    public List<object> GetIds()
    {
        return Column("id");
    }

    public List<object> GetContent()
    {
        return Column("content");
    }

    public List<object> GetNumMax()
    {
        return Column("numMax");
    }

    public List<object> GetGoldSuccess()
    {
        return Column("crystal");
    }

    List<object> Column(string name)
    {
        if (achievements == null)
            achievements = WeekyQuestManager.loadData("01 QuarelixJson/Achievement");
        List<object> column = new List<object>();
        for (int i = 0; i < achievements.Count; i++)
        {
            LitJson.JsonData value = achievements[i][name];
            column.Add(value.IsInt ? (object)(int)value : value.ToString());
        }
        return column;
    }

    public int[] DataPerform()
    {
        return new int[] { DecodeData.Get(GAMESTATE.LEVEL), -1, -2, -3, coutChickenKill, coutBoosterUse, timesKillboss, playWorldBoss, ownDrone, ownSkin, campaignStar };
    }

    public void UpdateOwnDrone()
    {
        ownDrone = 0;
        for (int i = 1; i <= SyncDataUtil.MAX_DRONE; i++)
            if (DecodeData.Get(GAMESTATE.MINI_SHIP + i) > 0)
                ownDrone++;
    }

    public void UpdateOwnSkin()
    {
        ownSkin = 0;
        for (int i = 1; i <= 10; i++)
            for (int j = 1; j <= 3; j++)
                if (DecodeData.Get(GAMESTATE.SKIN + i + j) > 0)
                    ownSkin++;
    }

    /// <summary>
    /// Sums the stars of the campaign levels: the difficulties passed on each.
    /// </summary>
    public void UpdateCampaignStar()
    {
        campaignStar = 0;
        for (int i = 1; i <= SyncDataUtil.MAX_LEVEL; i++)
            campaignStar += DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + i);
    }
}
