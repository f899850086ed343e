/*
 * Drives the clan boss home screen. Start reads the boss begin and end timestamps, compares them
 * with the TimeGoogle clock, and shows either the on-going panel or the waiting panel. Update then
 * counts down every frame to the end or to the next begin, and calls Start again once the
 * countdown passes zero, so Start is the one place where the state and the panels change. The
 * on-going view shows summed boss HP, the player's score and the entry options; playing needs a
 * free turn, 2 crystals or a watched video, then sends a join request and loads the play scene.
 * The waiting view only offers the leader a button to move the boss time.
 */
using TordeFen;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClanBossHome : MonoBehaviour
{
    DateTime beginTime = new DateTime();
    DateTime endTime = new DateTime();
    /// <summary>
    /// Starts as Other, which Update ignores, so nothing ticks until Start has set OnGoing or
    /// Waiting.
    /// </summary>
    ClanBossState state = ClanBossState.Other;
    [Header("OnGoing")]
    public GameObject onGoing;
    public Text txtHpFrame;
    public Text txtTimeRemaining;
    public Text txtMyScore;
    public Text txtEntry;
    public Button btnTopScore;
    public Button btnPlay;
    public Button videoFree;
    public GameObject feePlay;
    public Image hpFrame;
    public GameObject defeatedBanner;
    [Header("Wating")]
    public GameObject wating;
    public Text txtTimeWaiting;
    public Button btnModifyBoss;
    static Action bgf;

    TimeSpan remaining = new TimeSpan();
    private void Update()
    {
        if (state == ClanBossState.OnGoing)
        {
            // Time left until the boss ends, by the TimeGoogle clock. At zero or less, Start
            // re-evaluates, which switches to Waiting unless the boss data has changed.
            remaining = endTime - Singleton<TimeFromToGoogle>.Instance.TimeGoogle();
            if (remaining.TotalSeconds > 0)
            {
                txtTimeRemaining.text = string.Format("{0:D2}:{1:D2}:{2:D2}", remaining.Hours, remaining.Minutes, remaining.Seconds);
            }
            else
            {
                Start();
            }

        }
        else if (state == ClanBossState.Waiting)
        {
            // Counts down to beginTime, which Start may have moved a day later. At zero, Start
            // re-evaluates and can switch to OnGoing.
            remaining = beginTime - Singleton<TimeFromToGoogle>.Instance.TimeGoogle();
            if (remaining.TotalSeconds > 0)
            {
                txtTimeWaiting.text = string.Format("{0:D2}:{1:D2}:{2:D2}", remaining.Hours, remaining.Minutes, remaining.Seconds);
            }
            else
            {
                Start();
            }
        }
    }
    /// <summary>
    /// Also called from Update on every state change, so the button listeners are cleared before
    /// they are added and a click fires its handler once.
    /// </summary>
    private void Start()
    {
        btnTopScore.onClick.RemoveAllListeners();
        btnTopScore.onClick.AddListener(TopScore);
        btnPlay.onClick.RemoveAllListeners();
        btnPlay.onClick.AddListener(PlayBossClan);
        btnModifyBoss.onClick.RemoveAllListeners();
        btnModifyBoss.onClick.AddListener(ModifyClan);
        videoFree.onClick.RemoveAllListeners();
        videoFree.onClick.AddListener(FreeTurnByVideo);
        beginTime = ItemManager.ConvertTimestampToUTCtime(GAMESTATE.clanBoss.beginTime);
        endTime = ItemManager.ConvertTimestampToUTCtime(GAMESTATE.clanBoss.endTime);
        Debug.Log("beginTime" + beginTime + "EndTime" + endTime);
        // On-going means the begin time is now or past and the end is still ahead. Example: begin
        // 10:00, end 12:00 and now 11:00 give OnGoing.
        if (((beginTime - Singleton<TimeFromToGoogle>.Instance.TimeGoogle()).TotalSeconds <= 0) && ((endTime - Singleton<TimeFromToGoogle>.Instance.TimeGoogle()).TotalSeconds > 0)) //OnGoinng
        {
            state = ClanBossState.OnGoing;
            onGoing.SetActive(true);
            wating.SetActive(false);
            ViewOnGoing();
        }
        else
        {
            // The boss window is over, so beginTime is shifted a day and the waiting countdown
            // targets the next start. Example: begin 10:00, end 12:00 and now 13:00 count down to
            // 10:00 the next day.
            if ((endTime - Singleton<TimeFromToGoogle>.Instance.TimeGoogle()).TotalSeconds < 0) //wating
            {
                Debug.Log("vào đây");
                beginTime = beginTime.AddDays(1);
                state = ClanBossState.Waiting;
                onGoing.SetActive(false);
                wating.SetActive(true);
                ViewWaiting();
            }
            else
            {
                // Before the begin time, or exactly at the end, the countdown uses beginTime
                // unchanged.
                state = ClanBossState.Waiting;
                onGoing.SetActive(false);
                wating.SetActive(true);
                ViewWaiting();
            }
        }
        Debug.Log("beginTime" + beginTime + "EndTime" + endTime);
        Debug.Log(state);
    }
    public void PlayBossClan()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // A free turn skips the crystal cost entirely.
        if (GAMESTATE.freeTurn > 0)
        {
            DungRequestBehaviour.mJoinClanBoss.Request();
            Singleton<WaitScene>.Instance.LoadScene("ClanBossPlay");
        }
        else
        {
            // A play costs 2 crystals: the check, the spending and the shortfall below all use 2.
            if (Singleton<GoldInapp>.Instance.CheckCrystal(2))
            {
                Singleton<GoldInapp>.Instance.UpdateCrystal(-2, SpendCrystal.PlayClanBoss);
                DungRequestBehaviour.mJoinClanBoss.Request();
                Singleton<WaitScene>.Instance.LoadScene("ClanBossPlay");
            }
            else
            {
                // Shortfall against the 2-crystal price; holding 1 crystal shows 1. The popup's
                // yes action opens DialogInapp with 3.
                int crystalNotEnough = 2 - DecodeData.Get(GAMESTATE.CRYSTAl);              
                TordeFen.SingletonPopup<UIDialogBuyItem>.Instance.ShowEnough(TypeEnough.CRYSTAL, crystalNotEnough,0,new Action(() =>
                 {
                     TordeFen.SingletonPopup<DialogInapp>.Instance.Show(3);
                 }));
            }
        }
            
        
    }
    public void ModifyClan()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        TordeFen.SingletonPopup<PopupModifyClanBoss>.Instance.Show();
    }
    public void TopScore()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // The two CallBackTopBossClan overloads are picked by the delegate types Request expects.
        // The list overload opens the leaderboard, and the string overload shows the text in a
        // confirm dialog.
        DungRequestBehaviour.mReadTopClanBoss.Request(CallBackTopBossClan, CallBackTopBossClan);
    }
    public void FreeTurnByVideo()
    {
        // DoneVideo() only creates the iterator here, and none of its body runs until
        // ShowVideoAds's side starts it.
        Singleton<IronSourceManager>.Instance.ShowVideoAds(DoneVideo());
    }
    IEnumerator DoneVideo()
    {
        yield return new WaitForSeconds(0.01f);
        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);
        // This flag hides the video button in ViewOnGoing while no free turns remain, and
        // ViewOnGoing clears it once free turns are back.
        PlayerPrefs.SetInt("FreeTurnByVideoClanBoss", 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        DungRequestBehaviour.mJoinClanBoss.Request();
        Singleton<WaitScene>.Instance.LoadScene("ClanBossPlay");
    }
    void ViewOnGoing()
    {
        // Boss HP is kept as arrays and compared as sums. Example: currHp {100,150} against
        // startHp {500,500} shows 250/1,000 and a 0.25 fill.
        long hpNow = Singleton<DungRequestBehaviour>.Instance.SumLongArray(GAMESTATE.clanBoss.currHp);
        long hpBegin = Singleton<DungRequestBehaviour>.Instance.SumLongArray(GAMESTATE.clanBoss.startHp);
        // A defeated boss hides Play and strips the video button's listeners, so clicking that
        // button does nothing.
        if (hpNow <= 0)
        {
            defeatedBanner.SetActive(true);
            txtHpFrame.text = "0/" + hpBegin.ToString("N0");
            hpFrame.fillAmount = 0;
            txtMyScore.text = GAMESTATE.mScore.ToString("N0");
            btnPlay.gameObject.SetActive(false);
            videoFree.onClick.RemoveAllListeners();
        }

        else
        {
            defeatedBanner.SetActive(false);
            txtHpFrame.text = hpNow.ToString("N0") + "/" + hpBegin.ToString("N0");
            hpFrame.fillAmount = ((float)hpNow) / ((float)hpBegin);
            txtMyScore.text = GAMESTATE.mScore.ToString("N0");
        }
        // With no free turns the crystal fee is shown, plus the video option if it has not been
        // used since free turns ran out.
        if (GAMESTATE.freeTurn <= 0)
        {
            txtEntry.text = "0";
            feePlay.SetActive(true);
            if(PlayerPrefs.GetInt("FreeTurnByVideoClanBoss", 0) == 0)
            {
                videoFree.gameObject.SetActive(true);
            }
            else
                videoFree.gameObject.SetActive(false);
        }
        else
        {
            txtEntry.text = GAMESTATE.freeTurn.ToString("N0");
            videoFree.gameObject.SetActive(false);
            feePlay.SetActive(false);
            PlayerPrefs.SetInt("FreeTurnByVideoClanBoss", 0);
        }
    }
    void ViewWaiting()
    {
        // Only the clan leader may change the boss time.
        if (DungRequestBehaviour.CheckLeaderClan())
        {
            btnModifyBoss.gameObject.SetActive(true);
        }
        else
        {
            btnModifyBoss.gameObject.SetActive(false);
        }
    }
    void CallBackTopBossClan(string result)
    {
        SingletonPopup<DialogConfirm>.Instance.Show(result,null,null, TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("clan_txt120"));
    }
    void CallBackTopBossClan(List<TopClanBossRecord> result)
    {
        TordeFen.SingletonPopup<UiTopClanBoss>.Instance.Show(result);
    }
}
