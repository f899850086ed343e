/*
 * Drives the revive popup. Each OnEnable chooses which revive buttons to show and what they cost,
 * and OnDisable hides them again. Start wires the revive buttons to UIGameplay handlers; Skip
 * closes the popup and moves on to the endless result or the in-app popup. Before the first revive
 * in a level, levels 0 to 2 get a free revive. Later levels get a gold price from ReviveGold
 * chosen by game mode, and the gold button can be withheld by a roll that depends on the wave and
 * the player's gold. After a revive, crystal pricing applies, with per-boss tables when a campaign
 * boss caused the death. The ring image drains in Update only while isActiveAround is set.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISaveMe : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the instance awakened most recently is the one referenced.
    /// </summary>
    public static UISaveMe instance;
    public CountDownNumber countDownNumber;

    public Button btnRelifeFree;
    public Button btnRelifeGold;
    public Button btnRelifeCrystal;
    public Button btnRelifeVideo;
    public Button btnSkip;
    public GameObject txtResurrect;
    public GameObject obCountSave;
    public Image imgAround;
    private float timeRun;
    /// <summary>
    /// The ring duration in seconds. timeRun is reset to this value on every OnEnable.
    /// </summary>
    private int totalSecond = 5;
    private bool isActiveAround;
    public Text txtCountdown;
    public Text txtCrystal;
    public Text txtGold;
    /// <summary>
    /// Set only in the first-revive branch. The after-revive branch writes txtGold from
    /// UIGameplay's boss table and leaves this field unchanged.
    /// </summary>
    public int GoldCost;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Start runs once, so the listeners are added a single time even though the popup is
        // enabled repeatedly. UIGameplay.instance must already exist at that point.
        btnRelifeFree.onClick.AddListener(UIGameplay.instance.ClickRelifeFree);
        btnRelifeGold.onClick.AddListener(UIGameplay.instance.ClickRelifeGold);
        btnRelifeCrystal.onClick.AddListener(UIGameplay.instance.ClickRelifeCrystal);
        btnRelifeVideo.onClick.AddListener(UIGameplay.instance.ClickRelifeVideo);
        btnSkip.onClick.AddListener(ClickSkip);
    }

    private void OnEnable()
    {
        if (ItemManager.isSpecialSkin)
        {
            SpawnEnemyBomb.instance.StopAction();
        }
        Singleton<AnalysticManager>.Instance.ShowSaveMe();
        timeRun = totalSecond;
        // The countdown shows only when a cross-ads config exists and offCountSaveMe is false. A
        // missing config shows the resurrect text instead.
        if (TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.Config != null)
        {
            if (TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.Config.offCountSaveMe) {
                txtResurrect.SetActive(true);
                obCountSave.gameObject.SetActive(false);
            }
            else
            {
                txtResurrect.SetActive(false);
                obCountSave.gameObject.SetActive(true);
            }
        }else
        {
            txtResurrect.SetActive(true);
            obCountSave.gameObject.SetActive(false);
        }
        // When relifeInlevel is false, the gold, free and video pricing branch runs; when it is
        // true, the crystal branch runs.
        if (!GameManager.relifeInlevel)
        {
            // The level defaults to 0 when unset. Level 2 or lower shows the free revive and
            // computes no price.
            if (DecodeData.Get(GAMESTATE.LEVEL, 0) <= 2)
            {
                btnRelifeFree.gameObject.SetActive(true);
            }
            else
            {
                ReviveGold reviveGold = new ReviveGold();
                // Endless is checked before event, so a run with both flags set is priced as
                // endless.
                if (GameManager.Instance.endless)
                {
                    if (GameManager.Instance.GetGameMode() == GamePlayMode.Tournament)
                    {
                        GoldCost = TournamentHandler.Instance.RequireGoldOrCrystal;
                    }
                    else
                    {
                        // For example, milestone 7 costs 3000. Any milestone outside 1..23,
                        // including 0, costs 6000.
                        GoldCost = reviveGold.EndlessReviveGold(EndlessLevelGenerator.GetSaveMileStone);
                    }
                }
                else if (GameManager.Instance.isEvent)
                {
                    // Level 6 costs 2000. Levels above 20 match no band and keep the starting
                    // 1000.
                    GoldCost = reviveGold.EventReviveGold(GameManager.levelScene);
                }
                else
                {
                    // Boss campaigns pass difficultLevelBoss minus 1. For example, level 45 at
                    // difficulty 2 costs 3000 + 2 × 1000 = 5000.
                    int difficulty = (!GameManager.Instance.bossCampaign) ? GameManager.difficultLevelCampaign : (GameManager.difficultLevelBoss - 1);
                    GoldCost = reviveGold.CampainReviveGold(GameManager.levelScene, difficulty );
                }
                // The "n0" format adds group separators and drops decimals, so 5000 shows as 5,000
                // under an English culture.
                txtGold.text = GoldCost.ToString("n0");
                int roll = Random.Range(0, 100);
                // Only campaign runs whose roll falls below showLogicReviveGold go through the
                // availability and wave check. Every other case shows the gold button.
                if (roll < ItemManager.showLogicReviveGold && GameManager.Instance.isCampaign)
                {
                    if (!Singleton<IronSourceManager>.Instance.IsRewardVideoAvailable)
                    {
                        btnRelifeGold.gameObject.SetActive(true);
                    }
                    else
                    {
                        int goldChance = 100;
                        if (SingletonGame<LevelManager>.Instance.GetWave() >= 4)
                        {
                            // The chance drops by GetOffsetReduce for each wave past 3. Wave 6
                            // with 250,000 gold gives 100 − 3 × 2 = 94, and the button shows when
                            // goldRoll (0..99) is at most 94.
                            goldChance = 100 - (SingletonGame<LevelManager>.Instance.GetWave() - 3) * GetOffsetReduce();
                        }

                        int goldRoll = Random.Range(0, 100);
                        if (goldRoll <= goldChance)
                        {
                            btnRelifeGold.gameObject.SetActive(true);
                        }
                        else
                        {
                            btnRelifeGold.gameObject.SetActive(false);
                        }
                    }
                }else
                {
                    btnRelifeGold.gameObject.SetActive(true);
                }
                // The video revive is offered in every first-revive case above level 2.
                btnRelifeVideo.gameObject.SetActive(true);
                if (DecodeData.Get(GAMESTATE.LEVEL, 0) >= 3 || GameManager.difficultLevelCampaign != 0)
                    Singleton<AnalysticManager>.Instance.VideoPopupShow("Relife");
            }
        }
        else
        {
            btnRelifeFree.gameObject.SetActive(false);
            if (GameManager.Instance.dieByBossCampaign != 0)
            {
                // dieByBossCampaign is a 1-based index into reviveCrystalBoss and reviveGoldBoss,
                // so a value of 2 reads entry 1.
                txtResurrect.GetComponent<Text>().text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.txt_saveme_boss_campaign);
                btnRelifeCrystal.gameObject.SetActive(true);
                btnRelifeGold.gameObject.SetActive(true);
                Debug.Log("DieByBossCampaign:" + GameManager.Instance.dieByBossCampaign);
                txtCrystal.text = UIGameplay.reviveCrystalBoss[GameManager.Instance.dieByBossCampaign - 1].ToString();
                txtGold.text = UIGameplay.reviveGoldBoss[GameManager.Instance.dieByBossCampaign - 1].ToString("n0");

            }
            else
            {
                btnRelifeCrystal.gameObject.SetActive(true);
                txtCrystal.text = UIGameplay.instance.GetCrystalRelife().ToString();
                int roll = Random.Range(0, 100);
                // A second video offer needs a campaign run, levelScene of 3 or more, countRelife
                // of 0, and a roll below showVideoTurn2Rivive.
                if (roll < ItemManager.showVideoTurn2Rivive && GameManager.Instance.isCampaign && (GameManager.levelScene >= 3) && UIGameplay.instance.countRelife == 0)
                {
                    btnRelifeVideo.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Maps the player's gold to a step from 0 to 10: below 100,000 gives 0, 100,000–199,999 gives
    /// 1, 1,000,000–1,499,999 gives 6, and 3,000,000 or more gives 10. The gold value is read again
    /// for each comparison.
    /// </summary>
    private int GetOffsetReduce()
    {
        int reduceOffset = 0;
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 100000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 200000)
        {
            reduceOffset = 1;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 200000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 300000)
        {
            reduceOffset = 2;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 300000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 400000)
        {
            reduceOffset = 3;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 400000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 500000)
        {
            reduceOffset = 4;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 500000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 1000000)
        {
            reduceOffset = 5;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 1000000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 1500000)
        {
            reduceOffset = 6;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 1500000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 2000000)
        {
            reduceOffset = 7;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 2000000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 2500000)
        {
            reduceOffset = 8;
        }
        if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 2500000 && DecodeData.Get(GAMESTATE.GOLD, 0) < 3000000)
        {
            reduceOffset = 9;
        }
        else if (DecodeData.Get(GAMESTATE.GOLD, 0) >= 3000000) reduceOffset = 10;

        return reduceOffset;
    }

    private System.Collections.IEnumerator WaitPause()
    {
        yield return new WaitForSeconds(1);
        // Freezes game time after one second of scaled time.
        Time.timeScale = 0;
    }

    private void OnDisable()
    {
        // Restores game time and refills the ring, so the next OnEnable starts from a stopped,
        // full state.
        Time.timeScale = 1;
        countDownNumber.StopCount();
        imgAround.fillAmount = 1f;
        isActiveAround = false;
        btnRelifeGold.gameObject.SetActive(false);
        btnRelifeVideo.gameObject.SetActive(false);
        btnRelifeCrystal.gameObject.SetActive(false);
    }

    public void StopCountDown()
    {
        // Stops the countdown number and the ring drain together so the two stay in step.
        countDownNumber.StopCount();
        isActiveAround = false;
    }

    public void ResumeCountDown()
    {
        // Resumes both together. ResumeCount continues the number, and the ring carries on from
        // the current timeRun.
        countDownNumber.ResumeCount();
        isActiveAround = true;
    }

    public void ClickSkip()
    {
        // Time is restored before the popup closes. Deactivating the object also runs OnDisable.
        Time.timeScale = 1;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        gameObject.SetActive(false);
        // Endless runs go to the endless result; every other mode opens in-app popup 0.
        if(GameManager.Instance.endless)
        {
            GameManager.Instance.ShowEndLess();
        }
        else
        {
            MGDebug.Log(DevId.Quarelix, "CallShowInapp");
            UIGameplay.instance.ShowInappPopup(0);
        }
    }

    /// <summary>
    /// Drains the ring from timeRun over totalSecond (5 s). Each showing starts timeRun at
    /// totalSecond, so the ring drains from full.
    /// </summary>
    private void Update()
    {
        if (isActiveAround)
        {
            timeRun -= Time.deltaTime;
            // For example, 2 s after a fresh start the fill is (5 − 2) / 5 = 0.6.
            imgAround.fillAmount = timeRun / totalSecond;
        }
    }
}
