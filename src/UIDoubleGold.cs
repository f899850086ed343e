/*
 * Decides which video-reward button, if any, the end-of-game gold screen shows, and pays the
 * reward after the video. Show runs a level-based chance gate and computes a base gold figure for
 * the level. It then picks a double-gold offer, a capped bonus, a small bonus or a crystal,
 * subject to a play-time threshold and a stored cooldown. Each click hands a reward coroutine to
 * the video-ad manager; the coroutine pays out, hides the button, restarts the cooldown and resets
 * the skipped-video counter, which CheckTurnDontWatchVideo raises.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UIDoubleGold : MonoBehaviour {
    public Text txtDoubleGold;
    public Text txtBonusGold;
    public GameObject objCrystal;
    public GameObject objGold;
    public Button btnDouble;
    public Button btnBonus;

    int gold;
    /// <summary>
    /// Earnings at or above this take the max-bonus path, and GetGoldBonus clamps the single bonus
    /// to it.
    /// </summary>
    int maxBonus = 5000;
    /// <summary>
    /// Cooldown in seconds stored by SetTime; only the bonus and crystal branches of Show wait for
    /// it.
    /// </summary>
    int secondReset = 600;
    


    float percentShowGold = 100f;

    DateTime timeResetVideo;
    TimeSpan timeRemain;

    private int valueBonusCrystal = 1;

    public void Show(){

        // rd is 0–99, so at level 25 or below (rate 100) this never returns, while above level 120
        // (rate 40) six calls in ten end here with no button.
        int rdRateButton = UnityEngine.Random.Range(0, 100);
        if (rdRateButton >= GetRandomRateButton())
            return;
        
        // Crystal video rewards allowed: 0 up to level 25, 1 for levels 26–50, 2 above 50.
        if (DecodeData.Get(GAMESTATE.LEVEL,0) <= 25) {
            ItemManager.max_crystal_bonus_video = 0;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 25 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 50) {
            ItemManager.max_crystal_bonus_video = 1;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 50) {
            ItemManager.max_crystal_bonus_video = 2;
        }

        // When both flags are 1 the crystal cap becomes 5 and the crystal roll window doubles from
        // rd < 10 to rd < 20.
        if (DecodeData.Get("NewCrystalSub",0) == 1 && PlayerPrefs.GetInt("Crystal_Subcription") == 1) {
            ItemManager.max_crystal_bonus_video = 5;
            valueBonusCrystal = 2;
        }
      
        if (TSingleton<GameContext>.Instance.isTutorial)
            return;
        
        GetBaseGold();
        MGDebug.Log(DevId.Quarelix, "Time.realtimeSinceStartup:" + Time.realtimeSinceStartup);


        // A run that earned no more than the base gets no offer until the app has run for the
        // level's threshold, e.g. 180 seconds at level 10.
        if (GameManager.goldMake <= gold && Time.realtimeSinceStartup < GetTimeStartShowButton()) {
            return;
        }
        // Earnings above the base but below maxBonus get the double-gold button, showing goldMake
        // as the amount to add.
        if (GameManager.goldMake > gold && GameManager.goldMake < maxBonus) {
            Singleton<AnalysticManager>.Instance.ShowDoubleGold();
            GetGoldDouble();
            btnDouble.gameObject.SetActive(true);
            Singleton<AnalysticManager>.Instance.VideoPopupShow("DoubleGold");
            btnDouble.onClick.AddListener(() => { ClickDoubleGold(); });
            return;
        }

        // Earnings of maxBonus or more skip the cooldown and the random roll.
        if (GameManager.goldMake >= maxBonus) {
            ShowBonusGoldMax();
            return;
        }

        // Each skipped offer lowers the chance; with an offset of 20 and 3 skipped turns it is 100
        // - 60 = 40, and it never drops below 10.
        percentShowGold = 100 - ItemManager.offset_percent_gold_revive * Singleton<ItemManager>.Instance.GetTurnDontWatchVideo();
        if (percentShowGold < 10f)
            percentShowGold = 10f;

        timeResetVideo = Singleton<ItemManager>.Instance.ReadTimestamp("CountDownDoubleGold", Singleton<TimeFromToGoogle>.Instance.Now());

        // A zero or negative remainder means the stored cooldown has ended and an offer may be
        // rolled.
        timeRemain = timeResetVideo - Singleton<TimeFromToGoogle>.Instance.Now();

        if (timeRemain.TotalSeconds <= 0) {
            int rd = UnityEngine.Random.Range(0, 100);

            // Crystal group: a low roll tries a crystal, falling back to a doubled gold bonus once
            // the received count reaches max_crystal_bonus_video; rolls from 10 up to
            // percentShowGold offer gold instead.
            if (Singleton<ItemManager>.Instance.GetGroupNeedGoldCrystal() == GroupGoldCrystal.CRYSTAL) {
                if (rd < 10 * valueBonusCrystal) {
                    if (Singleton<ItemManager>.Instance.GetTimeReceiveCrystal() < ItemManager.max_crystal_bonus_video)
                        ShowCrystal();
                    else
                        ShowBonusGoldX2Min();
                }else if (rd >= 10 && rd < percentShowGold) {
                    if (GameManager.goldMake <= gold)
                        ShowBonusGoldMin();
                    else
                        ShowBonusGoldX2Min();
                }
            }else {
                // Other groups get only a gold bonus, with chance percentShowGold out of 100.
                if (rd < percentShowGold) {
                    if (GameManager.goldMake <= gold)
                        ShowBonusGoldMin();
                    else
                        ShowBonusGoldX2Min();
                }
            }
        }
    }

    void GetBaseGold() {
        EndGameGoldManager endGame = new EndGameGoldManager();
        // Integer division rounds down to hundreds: a level reward of 1234 gives 6170, then 6100.
        gold = endGame.LevelToGoldReward(DecodeData.Get(GAMESTATE.LEVEL, 0), 0, 10) * 5;
        gold = gold / 100 * 100;
    }

    void GetGoldDouble() {
        if (GameManager.goldMake <= gold)
            GameManager.goldMake = gold;

        txtDoubleGold.text =
            "+" + GameManager.goldMake.ToString("n0");
    }

    /// <summary>
    /// With valueX 1 the bonus is capped at maxBonus or grows by offset_percent_gold_revive percent
    /// per skipped video, e.g. 2000 at 10 percent with 2 skips becomes 2400; other valueX values
    /// multiply and round down to hundreds.
    /// </summary>
    void GetGoldBonus(int valueX = 1) {
        if (valueX == 1) {
            if (gold >= maxBonus)
                gold = maxBonus;
            else
                gold += (int)(gold * ItemManager.offset_percent_gold_revive / 100f * Singleton<ItemManager>.Instance.GetTurnDontWatchVideo());
        }

        if (valueX != 1) {
            gold = gold * valueX;
            gold = gold / 100 * 100;
        }
        MGDebug.Log(DevId.Quarelix, "gold:" + gold);
        txtBonusGold.text = gold.ToString("n0");
    }

    void ClickDoubleGold() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK,false);
        Singleton<AnalysticManager>.Instance.ClickDoubleGold();
        Singleton<ItemManager>.Instance.SetCountClickVideoReward();
        Singleton<AnalysticManager>.Instance.VideoPopupClick("DoubleGold");
        // Calling DoubleGoldDone only creates the iterator; none of its body, including the
        // payout, runs until the video-ad manager starts it.
        Singleton<IronSourceManager>.Instance.ShowVideoAds(DoubleGoldDone());
    }

    void ClickBonusGold() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK,false);
        Singleton<AnalysticManager>.Instance.ClickBonus();
        Singleton<ItemManager>.Instance.SetCountClickVideoReward();
        Singleton<IronSourceManager>.Instance.ShowVideoAds(BonusGoldDone());

        if (GameManager.goldMake >= maxBonus)
            Singleton<AnalysticManager>.Instance.VideoPopupClick("BonusGoldMax");
        else if (GameManager.goldMake <= gold)
            Singleton<AnalysticManager>.Instance.VideoPopupClick("BonusGoldMin");
    }

    void ClickBonusCrystal() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK,false);
        Singleton<AnalysticManager>.Instance.ClickBonusCrystal();
        Singleton<ItemManager>.Instance.SetCountClickVideoReward();
        Singleton<IronSourceManager>.Instance.ShowVideoAds(BonusCrystalDone());
        Singleton<AnalysticManager>.Instance.VideoPopupClick("BonusCrystal");
    }

    /// <summary>
    /// The watched-video label is chosen by comparing goldMake with gold before gold is paid out.
    /// </summary>
    IEnumerator BonusGoldDone() {
        if (GameManager.goldMake >= maxBonus)
            Singleton<AnalysticManager>.Instance.VideoWatched("BonusGoldMax");
        else if (GameManager.goldMake <= gold)
            Singleton<AnalysticManager>.Instance.VideoWatched("BonusGoldMin");
        
        else
            Singleton<AnalysticManager>.Instance.VideoWatched("BonusGold");
            
        yield return new WaitForSeconds(0.1f);
        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);

        btnBonus.gameObject.SetActive(false);
        UIRewardAll.instance.ShowGold(gold,false);
        Singleton<GoldInapp>.Instance.UpdateGold(gold, CollectGold.WatchVideoBonus);
        // Restarts the cooldown and marks the bonus as watched (2), so CheckTurnDontWatchVideo
        // does not count it as skipped.
        SetTime();
        ItemManager.checkWatchVideoBonus = 2;
        Singleton<ItemManager>.Instance.SetTurnDontWatchVideo(0);
    }

    IEnumerator BonusCrystalDone() {
        Singleton<AnalysticManager>.Instance.VideoWatched("BonusCrystal");

        yield return new WaitForSeconds(0.1f);
        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);

        btnBonus.gameObject.SetActive(false);
        UIRewardAll.instance.ShowCrystal(1,false);

        Singleton<GoldInapp>.Instance.UpdateCrystal(1, CollectCrystal.VideoReward);
        Singleton<ItemManager>.Instance.SetTimeReceiveCrystal(Singleton<ItemManager>.Instance.GetTimeReceiveCrystal() + 1);
        SetTime();
    }
    

    IEnumerator DoubleGoldDone() {
        yield return new WaitForSeconds(0f);
        Singleton<AnalysticManager>.Instance.VideoWatched("DoubleGold");

        btnDouble.gameObject.SetActive(false);

        // Credits goldMake a second time; RunDouble then animates the label from goldMake to twice
        // goldMake.
        Singleton<GoldInapp>.Instance.UpdateGold(GameManager.goldMake, CollectGold.WatchVideoX2);
        Singleton<GoldDoubleView>.Instance.RunDouble();
        Dictionary<string, object> extraInfo = new Dictionary<string, object>();
        extraInfo["fb_content_id"] = "x2 Coin";
        SingletonGame<FBManager>.Instance.PutEventFB("TimesShowVideo", GameManager.goldMake, extraInfo);

        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);
        SetTime();
        ItemManager.checkWatchVideoBonus = 2;
        Singleton<ItemManager>.Instance.SetTurnDontWatchVideo(0);
    }

    /// <summary>
    /// Stores now plus secondReset under CountDownDoubleGold, the key Show reads back for the
    /// cooldown.
    /// </summary>
    private void SetTime() {
        timeResetVideo = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(secondReset);

        Singleton<ItemManager>.Instance.WriteTimestamp("CountDownDoubleGold", timeResetVideo);
    }

    /// <summary>
    /// A skip needs a pending bonus offer (flag 1) and a run at or below base gold; the count is
    /// set to 1, not incremented, and the flag is cleared so one offer counts once.
    /// </summary>
    public void CheckTurnDontWatchVideo() {
        if (ItemManager.checkWatchVideoBonus == 1 && GameManager.goldMake <= gold) {
            Singleton<ItemManager>.Instance.SetTurnDontWatchVideo(1);
            ItemManager.checkWatchVideoBonus = 0;
        }
    }

    void ShowCrystal() {
        objCrystal.SetActive(true);
        btnBonus.gameObject.SetActive(true);
        Singleton<AnalysticManager>.Instance.VideoPopupShow("BonusCrystal");
        btnBonus.onClick.AddListener(() => { ClickBonusCrystal(); });
    }

    /// <summary>
    /// Offers twice the base, e.g. 6100 becomes 12200; flag 1 marks the offer as pending for
    /// CheckTurnDontWatchVideo.
    /// </summary>
    void ShowBonusGoldX2Min() {
        objGold.SetActive(true);
        ItemManager.checkWatchVideoBonus = 1;
        GetGoldBonus(2);
        if (GameManager.goldMake <= gold) {
            Singleton<AnalysticManager>.Instance.ShowBonus("X2Min");

            Singleton<AnalysticManager>.Instance.VideoPopupShow("BonusGoldX2Min");
        }
        btnBonus.gameObject.SetActive(true);
        btnBonus.onClick.AddListener(() => { ClickBonusGold(); });
    }

    void ShowBonusGoldMin() {
        objGold.SetActive(true);
        ItemManager.checkWatchVideoBonus = 1;
        GetGoldBonus();
        if (GameManager.goldMake <= gold) {
            Singleton<AnalysticManager>.Instance.ShowBonus("Min");

            Singleton<AnalysticManager>.Instance.VideoPopupShow("BonusGoldMin");
        }

        btnBonus.gameObject.SetActive(true);
        btnBonus.onClick.AddListener(() => { ClickBonusGold(); });
    }

    /// <summary>
    /// Unlike the other bonus paths, this one leaves checkWatchVideoBonus unset, so ignoring it
    /// never counts as a skip.
    /// </summary>
    void ShowBonusGoldMax() {
        objGold.SetActive(true);
        GetGoldBonus();
        Singleton<AnalysticManager>.Instance.ShowBonus("Max");

        Singleton<AnalysticManager>.Instance.VideoPopupShow("BonusGoldMax");
        btnBonus.gameObject.SetActive(true);
        btnBonus.onClick.AddListener(() => { ClickBonusGold(); });
    }

    /// <summary>
    /// Seconds since startup before a low-earning run may see an offer, rising with level from 180
    /// to 660.
    /// </summary>
    int GetTimeStartShowButton() {
        int valueTime = 300;

        if (DecodeData.Get(GAMESTATE.LEVEL,0) <= 25) {
            valueTime = 180;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 25 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 50) {
            valueTime = 300;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 50 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 80) {
            valueTime = 420;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 80 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 120) {
            valueTime = 540;
        }else {
            valueTime = 660;
        }
        return valueTime;
    }

    int GetRandomRateButton() {
        int valueRate = 100;

        if (DecodeData.Get(GAMESTATE.LEVEL,0) <= 25) {
            valueRate = 100;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 25 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 50) {
            valueRate = 85;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 50 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 80) {
            valueRate = 70;
        }else if (DecodeData.Get(GAMESTATE.LEVEL,0) > 80 && DecodeData.Get(GAMESTATE.LEVEL,0) <= 120) {
            valueRate = 55;
        }else {
            valueRate = 40;
        }
        return valueRate;
    }
}
