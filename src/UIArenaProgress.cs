/*
 * In-progress arena panel: shows wins and hearts, and Play requests an arena match and then starts
 * quick play filtered to the returned room index. The flow is asynchronous: the loading overlay
 * goes up before the match request and comes down in the Connect callback.
 */
using Localization;
using TordeFen;
using UnityEngine;
using UnityEngine.UI;

public class UIArenaProgress : MonoBehaviour
{
    public Text win;
    public GameObject[] hearts;
    public Button playButton;
    public Button leaveButton;

    private PVPArenaControler mPVPArenaControler;

    private void Start()
    {
        playButton.onClick.AddListener(()=> { OnClickPlay(); });
        // Set here and again in the match callback, so the mode is PVPArena when quick play
        // starts.
        ItemManager.pvpMode = PvPMode.PVPArena;

        mPVPArenaControler = new PVPArenaControler();
        ShowTotalWin();
        ShowRemainHeart();
    }

    private void ShowRemainHeart()
    {
        int remainHeart = mPVPArenaControler.GetRemainHeart();
        // Icons past the remaining heart count are hidden; with 1 heart and 3 icons only index 0
        // stays on.
        for (int i = 0; i < hearts.Length; i++)
        {
            if (i < remainHeart)
            {
                hearts[i].SetActive(true);
            }
            else
            {
                hearts[i].SetActive(false);
            }
        }
    }

    private void ShowTotalWin()
    {
        int totalWin = mPVPArenaControler.GetTotalWin();
        win.text = totalWin.ToString();
    }

    private void OnClickPlay()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        bool isConnected = RoomManager.CheckConnection();
        if (isConnected == false)
        {
            return;
        }

        string playerId = string.Empty;
        // The id is filled through the ref parameter, starting from empty.
        FiBPvPLeaderBoard.GetOrRandomUserId( ref playerId );

        Singleton<WaitScene>.Instance.ShowLoading();

        // The match request sends wins, hearts and combat power; its callback receives the index
        // that becomes the config's only room filter.
        Singleton<BraroTo.RequestMananger>.Instance.PvPArenaMatchingBehaviour.Request( playerId, mPVPArenaControler.GetTotalWin(), mPVPArenaControler.GetRemainHeart(), ItemManager.combatPower,returnIndex => 
        {
            PvPGameConfig config = PvPGameConfig.CreateGameConfig(2, 0, BetType.Crystal , string.Empty, PVPType.PVPArena, 3 );
       
            config.roomFilters = new int[] { returnIndex };
            ItemManager.pvpMode = PvPMode.PVPArena;


            TSingleton<PvPGameFlowHandler>.Instance.SetPhotoEventCallback(PVPMode.PVPSingle);
            TSingleton<PvPGameFlowHandler>.Instance.Connect(success => 
            {
                // The overlay is hidden either way; quick play starts only on a connection, else
                // the player is told to check it.
                Singleton<WaitScene>.Instance.HideLoading();
                if (success)
                    TSingleton<PvPGameFlowHandler>.Instance.QuickPlay(config);
                else
                    SingletonPopup<DialogConfirm>.Instance.Show(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet));
            }); 
    

        });
    }
}
