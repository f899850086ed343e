/*
 * Drives a loading bar Image while a scene loads asynchronously and sets GAMESTATE.isPvP for the
 * chosen mode. With loadStart, it starts from the progress saved under targetLoad, waits until
 * loadEnable is set from outside, then loads Home, or Level during the tutorial, with a bar that
 * advances by a fixed step per frame. Without loadStart, Start immediately loads the scene picked
 * by the mode flags and the bar follows the operation's real progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour
{
    private void Start()
    {
        imageUi = GetComponent<Image>();
        if (loadStart)
        {
            // StartupLanguageLoader turns this on after its loads finish.
            loadEnable = false;
            GAMESTATE.isPvP = false;
            // Resumes the bar from the last saved value, defaulting to 0.
            dumpProgress = PlayerPrefs.GetFloat("targetLoad", 0);
            imageUi.fillAmount = dumpProgress;
        }
        else
        {
            loadEnable = true;
            // Flags are checked in this order and the first true one wins; with none set, Level is
            // loaded.
            if (endless)
            {
                checkLoad = SceneManager.LoadSceneAsync("EndLess");
                GAMESTATE.isPvP = false;
            }
            else if (boss)
            {
                checkLoad = SceneManager.LoadSceneAsync("BossCampaign");
                GAMESTATE.isPvP = false;
            }
            else if (multi)
            {
                checkLoad = SceneManager.LoadSceneAsync("MultiPlayerGame");
                GAMESTATE.isPvP = true;
            }
            else if (fourPlayer)
            {
                checkLoad = SceneManager.LoadSceneAsync("4PlayerGame");
                GAMESTATE.isPvP = true;
            }
            else if (tournament)
            {
                checkLoad = SceneManager.LoadSceneAsync("GameTournament");
                GAMESTATE.isPvP = false;
            }
            else if (isEvent)
            {
                checkLoad = SceneManager.LoadSceneAsync("LevelEvent");
                GAMESTATE.isPvP = false;
            }
            else if (isArena)
            {
                checkLoad = SceneManager.LoadSceneAsync("ArenaHome");
                GAMESTATE.isPvP = true;
            }
            else if (isClan)
            {
                checkLoad = SceneManager.LoadSceneAsync("ClanHome");
                GAMESTATE.isPvP = false;
            }
            else if (fourPlayerTeam)
            {
                checkLoad = SceneManager.LoadSceneAsync("4PlayerTeamGame");
                GAMESTATE.isPvP = true;
            }
            else if (isPvPClan)
            {
                checkLoad = SceneManager.LoadSceneAsync("ClanMultiPlayerGame");
                GAMESTATE.isPvP = true;
            }
            else if (clanTour)
            {
                checkLoad = SceneManager.LoadSceneAsync("MultiClanTour");
                GAMESTATE.isPvP = true;
            }
            else if (survival)
            {
                checkLoad = SceneManager.LoadSceneAsync("SurvivalGame");
                GAMESTATE.isPvP = false;
            }
            else
            {
                checkLoad = SceneManager.LoadSceneAsync("Level");
                GAMESTATE.isPvP = false;
            }
        }
    }

    private void Update()
    {
        if (loadStart)
        {
            if (!loadEnable)
            {
                return;
            }
            // homeLoaded makes the scene load start only once, on the first Update after
            // loadEnable becomes true.
            if (!homeLoaded)
            {
                homeLoaded = true;
                if (GameContext.Instance.isTutorial)
                {
                    checkLoad = SceneManager.LoadSceneAsync("Level");
                }
                else
                {
                    checkLoad = SceneManager.LoadSceneAsync("Home");
                }
            }
            // Progress here is simulated: 0.15 per frame, held at 0.99 until the load is done, so
            // from 0 the bar reaches 0.99 on the seventh frame (1.05 capped).
            dumpProgress += 0.15f;
            if (!checkLoad.isDone && dumpProgress >= 0.99f)
            {
                dumpProgress = 0.99f;
            }
            if (!checkLoad.isDone)
            {
                imageUi.fillAmount = dumpProgress;
            }
            else
            {
                imageUi.fillAmount = 1f;
            }
        }
        else if (!checkLoad.isDone)
        {
            // Shows the AsyncOperation's own progress until it reports done, then fills the bar
            // completely.
            imageUi.fillAmount = checkLoad.progress;
        }
        else
        {
            imageUi.fillAmount = 1f;
        }
    }

    private AsyncOperation checkLoad;

    private Image imageUi;

    public bool endless;

    public bool boss;

    public bool multi;

    public bool fourPlayer;

    public bool fourPlayerTeam;

    public bool tournament;

    public bool isEvent;

    public bool isArena;

    public bool isClan;

    public bool isPvPClan;

    public bool clanTour;

    public bool survival;

    public bool loadStart;

    /// <summary>
    /// Written by other components; in the loadStart path Update does nothing until it is true.
    /// </summary>
    public bool loadEnable { get; set; }

    private float dumpProgress;

    private bool homeLoaded;
}
