/*
 * Ends a world-boss turn. Start adds the turn's damage to ItemManager's running totals, submits
 * them when the turn stays within 300000, and sets the next allowed play time. The turn's damage
 * is the sum of the boss controller's damage array for boss type 1; otherwise it is the
 * totalDameInTurn value already held. Home checks connectivity and a server read, and
 * CheckShowAdClickHome may play an interstitial before loading BossWorldLoopy. totalDameInTurn is
 * zeroed at the end of Start, so everything that reads it has to run before then.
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

public class UiLoseBossWorld : MonoBehaviour {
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
    // Use this for initialization
    void Start () {
        AchivermentManager.playWorldBoss++;
        Singleton<AchivermentManager>.Instance.UpdateData();
        // Runs before the totals below change. For bosses other than type 1, it shows
        // totalDameInTurn as it was on entry.
        ShowTotalDame();
        ShowTotalTime();
        StartCoroutine(WaitShowUi());
        if (GAMESTATE.bossWorld.bossType == 1) {
            // The same damage array is summed twice: once added to the running total, and once as
            // this turn's value.
            ItemManager.totalDameBossWorld += Singleton<DungRequestBehaviour>.Instance.SumLongArray(mgBossController.Multi_GetDamageTaken());
            ItemManager.totalDameInTurn = Singleton<DungRequestBehaviour>.Instance.SumLongArray(mgBossController.Multi_GetDamageTaken());
        }
        else {
            ItemManager.totalDameBossWorld += ItemManager.totalDameInTurn;
        }

        GAMESTATE.isMaxTurnInBossWorld = false;

        Debug.Log("=====" + (long)ItemManager.totalDameInTurn);

        if (ItemManager.totalDameInTurn <= 300000) {       
            // Clan points use integer division by 100, so 250000 damage gives 2500 points.
            int clanPoint = (int)ItemManager.totalDameInTurn / 100;
            Singleton<DungRequestBehaviour>.Instance.ContributeClanPoint(ClanPointSupply.BossWorld, clanPoint);
            int playCount = PlayerPrefs.GetInt("TimePlayBossWorld", 0);
            // The server push needs a non-empty user id. The running total is saved locally in
            // this branch either way.
            if (!string.IsNullOrEmpty(GAMESTATE.user_id))
            {
                Debug.Log("=====" + (long)ItemManager.totalDameInTurn + "===" + GAMESTATE.bossWorld.id + "===" + GAMESTATE.bossWorld.id);
                WorldBossUser worldBossUser = new WorldBossUser(GAMESTATE.user_id, GAMESTATE.name, GAMESTATE.bossWorld.id, (long)ItemManager.totalDameInTurn, (long)ItemManager.totalDameBossWorld);
                DungRequestBehaviour.mPushDameUser.RequestDataBoss(worldBossUser, (callback) => {
                });
            }
            PlayerPrefs.SetFloat("DamgeInBosWolrd", ItemManager.totalDameBossWorld);
        }

        int numberTurn = PlayerPrefs.GetInt("TotalTurnPlayBossMode", 0);
        int numberTurnConfig = 0;
        // At VIP 11 or above, a stored turn count of exactly 4 sets the next turn 15 minutes
        // ahead. Below VIP 11, a count of exactly 2 sets it 30 minutes ahead. Any other count
        // leaves IntervalTime unchanged.
        if (ItemManager.vip >= 11)
        {
            numberTurnConfig = 4;
            if (numberTurn == numberTurnConfig)
            {
                DateTime dateTime = Singleton<TimeFromToGoogle>.Instance.Now().AddMinutes(15);
                WriteTimestamp("IntervalTime", dateTime);
                Debug.Log("time" + dateTime);

            }
        }
        else
        {
            numberTurnConfig = 2;
            if (numberTurn == numberTurnConfig)
            {
                DateTime dateTime = Singleton<TimeFromToGoogle>.Instance.Now().AddMinutes(30);
                WriteTimestamp("IntervalTime", dateTime);
                Debug.Log("time" + dateTime);

            }
        }
        // Cleared last, after every read above.
        ItemManager.totalDameInTurn = 0;
    }

    /// <summary>
    /// Loads one scene: Home offline, on a failed read or for a defeated boss; otherwise
    /// CheckShowAdClickHome goes back to BossWorldLoopy, after an ad where one is due.
    /// </summary>
    public void HomeBossWorld() {
        // When offline, the popup goes straight Home without attempting the server read.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GAMESTATE.isBossWorld = false;
            Singleton<WaitScene>.Instance.LoadScene("Home");
        }
        else
        {
            DungRequestBehaviour.mReadDataBossWorld.RequestDataBoss((callback) => {
                if (callback == true) {
                    Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
                    CheckShowAdClickHome();
                }
                else
                {
                    GAMESTATE.isBossWorld = false;
                    Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
                    Singleton<WaitScene>.Instance.LoadScene("Home");
                }
            },Error);
        }
    }
    /// <summary>
    /// The read's error callback leaves boss-world mode and loads Home.
    /// </summary>
    void Error(string x)
    {
        GAMESTATE.isBossWorld = false;
        Singleton<WaitScene>.Instance.LoadScene("Home");
    }

    public void CheckShowAdClickHome()
    {
        // An interstitial is considered only when ItemManager's spam check passes and remote
        // config is_accept_spam_show_inter is 1. Every path ends in BossWorldLoopy, either at once
        // or through the callback handed to ShowInterAd.
        if (Singleton<ItemManager>.Instance.CheckSpamInter() && (TSingleton<FBRemoteConfigManager>.Instance.GetIntValue(RemoteConfigKey.is_accept_spam_show_inter) == 1))
        {
            if (Singleton<IronSourceManager>.Instance.IsInterAvailable)
            {
                // Analytics gets 1 on the available path and 0 on the unavailable one.
                Singleton<AnalysticManager>.Instance.LoadInter(1);
                Singleton<IronSourceManager>.Instance.ShowInterAd(() => { Singleton<WaitScene>.Instance.LoadScene("BossWorldLoopy"); });
            }
            else
            {
                Singleton<AnalysticManager>.Instance.LoadInter(0);
                Singleton<WaitScene>.Instance.LoadScene("BossWorldLoopy");
            }
        }
        else
        {
            Singleton<WaitScene>.Instance.LoadScene("BossWorldLoopy");
        }
    }

    private void CallBackShowInter()
    {
        Singleton<WaitScene>.Instance.LoadScene("BossWorldLoopy");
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

    private void WriteTimestamp(string key, DateTime time)
    {
        // Stored as the text of DateTime.ToBinary, which keeps the Kind along with the ticks.
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
