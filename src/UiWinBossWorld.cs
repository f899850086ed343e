/*
 * Ends a world-boss turn. Start updates ItemManager's damage totals, submits them or resets them,
 * saves the running total locally and may set the next-turn time. The turn's damage comes from the
 * boss controller's array for boss type 1, and from totalDameInTurn otherwise. A turn of 300000 or
 * more zeroes the running total instead of pushing it. The Home button reads boss-world data from
 * the server and loads BossWorldLoopy.
 */
using ObriVan;
using FB_Prirobex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ObriVan.NetWork;
using System;
using Random = UnityEngine.Random;

public class UiWinBossWorld : MonoBehaviour {
    public MGBossController mgBossController;
    public Text txtTime;
    public Text txtTotalDame;
    public GameObject Ui;
    public Button Home;
  
    public TimeController time;

    private void Awake()
    {
        Home.onClick.AddListener(()=> { HomeBossWorld();});
    }

    void Start () {
        ShowTotalDame();
        // Both displays are filled before the totals below change.
        ShowTotalTime();

        // Cleared before Home is pressed. HomeBossWorld loads BossWorldLoopy whatever the read
        // result is, and Home when the read fails.
        GAMESTATE.isBossWorld = false;
        if (GAMESTATE.bossWorld.bossType == 1)
        {
            ItemManager.totalDameBossWorld += Singleton<DungRequestBehaviour>.Instance.SumLongArray(mgBossController.Multi_GetDamageTaken());
            ItemManager.totalDameInTurn = Singleton<DungRequestBehaviour>.Instance.SumLongArray(mgBossController.Multi_GetDamageTaken());
        }
        else
        {
            ItemManager.totalDameBossWorld += ItemManager.totalDameInTurn;
        }
        int playCount = PlayerPrefs.GetInt("TimePlayBossWorld", 0);
        string id = GAMESTATE.user_id + playCount;
        // For example, a 320000 turn zeroes the running total, which is then saved as 0. A 200000
        // turn is pushed for signed-in users.
        if (ItemManager.totalDameInTurn >= 300000)
        {
            ItemManager.totalDameBossWorld = 0;
        }
        else
        {
            if (!string.IsNullOrEmpty(GAMESTATE.user_id))
            {
                WorldBossUser worldBossUser = new WorldBossUser(GAMESTATE.user_id, GAMESTATE.name, GAMESTATE.bossWorld.id, (long)ItemManager.totalDameInTurn, (long)ItemManager.totalDameBossWorld);
                DungRequestBehaviour.mPushDameUser.RequestDataBoss(worldBossUser, (callback) =>
                {
                });
            }
            PlayerPrefs.SetFloat("DamgeInBosWolrd", ItemManager.totalDameBossWorld);
        }
        // Runs on both branches, so after a reset the stored value is 0.
        PlayerPrefs.SetFloat("DamgeInBosWolrd", ItemManager.totalDameBossWorld);
        int numberTurn = PlayerPrefs.GetInt("TotalTurnPlayBossMode", 0);
        // With fewer than 3 stored turns, the next turn is set to now plus
        // GAMESTATE.timeWaitForOneTurn minutes and stored under IntervalTime.
        if (numberTurn < 3)
        {
            DateTime dateTime = Singleton<TimeFromToGoogle>.Instance.Now().AddMinutes(GAMESTATE.timeWaitForOneTurn);
            WriteTimestamp("IntervalTime", dateTime);
            Debug.Log("time" + dateTime);

        }
        ItemManager.totalDameInTurn = 0;
    }

    

    public void HomeBossWorld() {
        // There is no connectivity check here. The request's Error callback handles failure.
        DungRequestBehaviour.mReadDataBossWorld.RequestDataBoss((callback) => {
            if (callback == true)
            {
                Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
                Singleton<WaitScene>.Instance.LoadScene("BossWorldLoopy");
            }
            else
            {
                GAMESTATE.isBossWorld = false;
                Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
                Singleton<WaitScene>.Instance.LoadScene("BossWorldLoopy");
            }
        }, Error);
    }
    void Error(string x)
    {
        GAMESTATE.isBossWorld = false;
        Singleton<WaitScene>.Instance.LoadScene("Home");
    }
    void ShowTotalDame() {
        if (GAMESTATE.bossWorld.bossType == 1)
        {
            txtTotalDame.text = ((int)Singleton<DungRequestBehaviour>.Instance.SumLongArray(mgBossController.Multi_GetDamageTaken())).ToString("N0");
        }
        else
        {
            txtTotalDame.text = ((int)ItemManager.totalDameInTurn).ToString("N0");
        }
    }

    void ShowTotalTime() {
        txtTime.text = time.timebonus.ToString();
    }

    IEnumerator WaitShowUi()
    {
        yield return new WaitForSeconds(0.4f);
        Ui.SetActive(true);
    }

    private DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        // A missing key yields "0", which returns defaultValue. A non-numeric string makes
        // Convert.ToInt64 throw.
        long binary = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if (binary == 0)
        {
            return defaultValue;
        }

        return DateTime.FromBinary(binary);
    }

    private void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
