/*
 * Arena home screen: on start it shows one of four panels by arena state, and while enabled it
 * handles the JoinArena event raised by the intro panel's button. Joining checks the connection,
 * campaign progress and a PvP flag in that order and stops at the first failure with a dialog;
 * then it tries to join, which on success logs analytics and reloads the ArenaHome scene, and
 * otherwise offers the purchase popup. The remaining buttons open the leaderboard, the reward
 * popup or a leave confirmation.
 */
using UnityEngine;

public class UIArenaHome : MonoBehaviour
{
    public GameObject introArena;
    public GameObject progressArena;
    public GameObject victoryArena;
    public GameObject defeatedArena;

    private PVPArenaControler mPVPArenaControler;

    private void Start()
    {
		mPVPArenaControler = new PVPArenaControler();
		// Any state not matched here, not only a defeat, falls through to the defeated panel; only
		// the in-progress panel starts the arena music.
		var state = mPVPArenaControler.GetCurrentState();
		if (state == ArenaState.NoSign)
		{
			ShowIntro();
		}
		else if (state == ArenaState.InProgess)
        {
            SoundManager.instance.PlayMusic(GAMESTATE.MUSIC_ARENA, true);
            ShowProgress();
		}
		else if (state == ArenaState.WinFinish)
        {
            ShowVictory();
		}
		else
        {
            ShowDefeated();
        }
	}

    /// <summary>
    /// Each Show method turns on exactly one of the four panels and turns off the other three.
    /// </summary>
    private void ShowIntro()
    {
        introArena.SetActive(true);
        progressArena.SetActive(false);
        victoryArena.SetActive(false);
        defeatedArena.SetActive(false);
    }

    private void ShowProgress()
    {
        introArena.SetActive(false);
        progressArena.SetActive(true);
        victoryArena.SetActive(false);
        defeatedArena.SetActive(false);
    }

    private void ShowVictory()
    {
        introArena.SetActive(false);
        progressArena.SetActive(false);
        defeatedArena.SetActive(false);
        victoryArena.SetActive(true);
    }

    private void ShowDefeated()
    {
        introArena.SetActive(false);
        progressArena.SetActive(false);
        defeatedArena.SetActive(true);
        victoryArena.SetActive(false);
    }

    /// <summary>
    /// Pairing the subscription with OnEnable and OnDisable means a disabled or destroyed screen no
    /// longer receives JoinArena.
    /// </summary>
    private void OnEnable()
    {
        EventManager.AddListener(EventName.JoinArena, OnJoinArenaEvent);
    }

    private void OnDisable()
    {
        EventManager.RemoveListener(EventName.JoinArena, OnJoinArenaEvent);
    }

    private void OnJoinArenaEvent(object data)
    {
        if (!RoomManager.CheckConnection())
        {
            return;
        }

        var maxLv = DecodeData.Get(GAMESTATE.LEVEL, 1);

        // A stored level of 8 or less blocks entry, and the message is formatted with the value 8.
        if (maxLv < 9)
        {

            TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(
                TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_pass_x_lv_campaign_first, 8, null)
            );

            return;

        }
        // A player whose "PvP1Played" value is 0, including one who never set it, is stopped with
        // a notice.
        if (PlayerPrefs.GetInt("PvP1Played", 0)==  0)
        {

            TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(
                TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.text_noti_play_pvp1_first)
            );

            return;

        }
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // A false result is treated as a crystal shortfall, and the dialog's confirm action opens
        // the purchase popup.
        if (mPVPArenaControler.JoinArena())
        {
            Singleton<AnalysticManager>.Instance.PlayMode( ModePlay.PvPArena );
            Singleton<AnalysticManager>.Instance.PlayArena();
            Singleton<WaitScene>.Instance.LoadScene("ArenaHome");
        }
        else
        {
            TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(
                TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("msg_not_enough_crystal"),
                () =>
                {
                    TordeFen.SingletonPopup<DialogInapp>.Instance.Show(3, true);
                }
             );

        }

    }

    public void OnLeaderboard()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Singleton<WaitScene>.Instance.LoadScene("ArenaLeaderBoard");        
    }

    public void OnClickReward()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        TordeFen.SingletonPopup<ArenaRewardPopup>.Instance.Show( false, true );
    }

    /// <summary>
    /// Opens the reward popup with its first flag set; OnClickLeave opens this same variant after
    /// its confirmation.
    /// </summary>
    public void OnClickClaimAndReset()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        TordeFen.SingletonPopup<ArenaRewardPopup>.Instance.Show( true, true );
    }

    public void OnClickLeave()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        var txt = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("txt_arena_leave_msg");
        TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(
          txt,
          () =>
          {
              TordeFen.SingletonPopup<ArenaRewardPopup>.Instance.Show(true, true);
          }
       );
    }

    private void ReloadArena()
    {
        Singleton<WaitScene>.Instance.LoadScene("ArenaHome");
        Singleton<WaitScene>.Instance.HideLoading();
    }
}
