/*
 * Handles the battle screen's buttons: leaving, going to the next level, replaying and reviving. A
 * gold or crystal revive checks the balance, deducts the price and revives; if the balance is
 * short, it opens a buy dialog instead. A video revive hands the ads manager the coroutine that
 * revives. Each revive sets the level's revive flag, raises countRelife (and so the next crystal
 * price), sets the state back to Playing and hides the save-me dialog.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The battle screen's interface; instance is the one open, if any.
/// </summary>
public class UIGameplay : MonoBehaviour
{
    public static UIGameplay instance;

    void Awake()
    {
        // Static handle; the screen that wakes last replaces any earlier one.
        instance = this;
    }

    public CameraFollow mCamera;
    public GameObject dialogSaveMe;
    public ScoreController scoreController;

    /// <summary>
    /// Revive prices after a death by the boss of a boss campaign, by the boss's number less one.
    /// </summary>
    public static int[] reviveGoldBoss = { 2000, 4000, 6000 };
    /// <summary>
    /// Indexed like reviveGoldBoss by dieByBossCampaign - 1, so only boss numbers 1 to 3 fit; 0
    /// means the mode's own price is used.
    /// </summary>
    public static int[] reviveCrystalBoss = { 10, 20, 30 };

    public GameObject bgDark;
    public GameObject uiEndless;
    public GameObject[] uiInapp;
    /// <summary>
    /// Revives made through this screen; GetCrystalRelife reads it, and nothing here resets it.
    /// </summary>
    public int countRelife;

    public void ClickHome()
    {
        // Time.timeScale persists across scene loads, so it is set back to 1 before leaving.
        Time.timeScale = 1;
        Singleton<WaitScene>.Instance.LoadScene("Home");
    }

    public void ClickNextLevel()
    {
        Time.timeScale = 1;
        GameManager.levelScene++;
        // Cleared so the next level starts with no revive recorded.
        GameManager.relifeInlevel = false;
        Singleton<WaitScene>.Instance.LoadScene("Loading");
    }

    public void ClickReplayLose()
    {
        Time.timeScale = 1;
        GameManager.relifeInlevel = false;
        Singleton<WaitScene>.Instance.LoadScene("Loading");
    }

    public void ClickRelifeFree()
    {
        Relife();
    }

    public void ClickRelifeGold()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // For example, dieByBossCampaign 2 picks reviveGoldBoss[1], 4000 gold.
        int cost = GameManager.Instance.dieByBossCampaign != 0 ? reviveGoldBoss[GameManager.Instance.dieByBossCampaign - 1] : GetGoldRelife();
        if (Singleton<GoldInapp>.Instance.CheckGold(cost))
        {
            Singleton<GoldInapp>.Instance.UpdateGold(-cost, SpendGold.Relife);
            Relife();
        }
        else
            UIDialogBuyItem.Instance.CallShowGoldEnough(cost);
    }

    public void ClickRelifeCrystal()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        int cost = GameManager.Instance.dieByBossCampaign != 0 ? reviveCrystalBoss[GameManager.Instance.dieByBossCampaign - 1] : GetCrystalRelife();
        if (Singleton<GoldInapp>.Instance.CheckCrystal(cost))
        {
            Singleton<GoldInapp>.Instance.UpdateCrystal(-cost, SpendCrystal.Relife);
            Relife();
        }
        else
            UIDialogBuyItem.Instance.ShowEnough(TypeEnough.CRYSTAL, cost - DecodeData.Get(GAMESTATE.CRYSTAl, 0), 0, null);
    }

    public void ClickRelifeVideo()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Singleton<IronSourceManager>.Instance.ShowVideoAds(RelifeVideoDone());
    }

    IEnumerator RelifeVideoDone()
    {
        Singleton<AnalysticManager>.Instance.VideoWatched("Relife");
        // Waits one frame before reviving.
        yield return null;
        Relife();
    }

    /// <summary>
    /// The gold revive price of the mode, as the revive offer shows it.
    /// </summary>
    int GetGoldRelife()
    {
        ReviveGold reviveGold = new ReviveGold();
        if (GameManager.Instance.endless)
            return GameManager.Instance.GetGameMode() == GamePlayMode.Tournament ? TournamentHandler.Instance.RequireGoldOrCrystal : reviveGold.EndlessReviveGold(EndlessLevelGenerator.GetSaveMileStone);
        if (GameManager.Instance.isEvent)
            return reviveGold.EventReviveGold(GameManager.levelScene);
        // A boss campaign passes difficultLevelBoss - 1; a normal campaign passes
        // difficultLevelCampaign unchanged.
        return reviveGold.CampainReviveGold(GameManager.levelScene, GameManager.Instance.bossCampaign ? GameManager.difficultLevelBoss - 1 : GameManager.difficultLevelCampaign);
    }

    /// <summary>
    /// A later revive in the level costs 10 crystals more than the one before.
    /// </summary>
    public int GetCrystalRelife()
    {
        // 10 for the first revive; after two revives, countRelife is 2 and the price is 30.
        return 10 * (countRelife + 1);
    }

    /// <summary>
    /// The offer after a lost level; type picks which of the uiInapp panels opens.
    /// </summary>
    public void ShowInappPopup(int type)
    {
        GameManager.state = GameManager.State.GameOver;
        uiInapp[type].SetActive(true);
    }

    void Relife()
    {
        GameManager.relifeInlevel = true;
        countRelife++;
        GameManager.state = GameManager.State.Playing;
        dialogSaveMe.SetActive(false);
        // With no player, the revive only changes the state, the flag and the dialog.
        if (Player.Instance != null)
        {
            Player.Instance.gameObject.SetActive(true);
            Player.Instance.Relife();
        }
    }
}
