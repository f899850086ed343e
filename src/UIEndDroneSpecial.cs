/*
 * Builds the drone-mission result panel when it starts: it labels the mission and mode, shows the
 * matching drone, then either plays victory music and pays a reward or plays defeat music and
 * shows zero. A win pays the table reward only when the stored pass value equals the current mode,
 * records the pass, and otherwise pays a smaller gold amount. Home and Next reload the active skin
 * indices from PlayerPrefs before leaving. Disabling the panel hides the dark background and
 * floating ads.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class UIEndDroneSpecial : MonoBehaviour {
    /// <summary>
    /// Three entries per drone level, one per mode 0–2, read at (level - 1) × 3 + mode; level 4 in
    /// mode 2 reads index 11, which is 3. Mode 0 and 1 amounts are gold, mode 2 amounts are crystal
    /// or chest counts.
    /// </summary>
    private int[] coinValue = new int[24] {
        2000,4000,1,
        3000,6000,2,
        4000,8000,1,
        5000,10000,3,
        6000,12000,4,
        7000,14000,2,
        8000,16000,1,
        9000,18000,2
    };

    /// <summary>
    /// One entry per level with the mode added on top, so level 5 in mode 1 gives 2 + 1 = 3
    /// tickets.
    /// </summary>
    private int[] ticketValue = new int[8] {
        1,1,1,1,2,2,2,2
    };

    /// <summary>
    /// Base of the replay payout used when the stored pass value does not match the mode.
    /// </summary>
    private int defaultCoin = 500;
    private int valueCoinReward;
    private int valueTicketReward;

    public Text txtTitle;
    public Text txtMission;
    public Button btnHome;
    public Button btnNext;
    public Button btnReplay;
    public Text txtTime;
    public Text txtAward;
    public Text txtAwardTicket;
    public Image imgCoin;
    public GameObject awardTicket;

    public Sprite sprGold;
    public Sprite sprCrystal;
    public Sprite sprNormal;
    public Sprite sprEpic;

    public GameObject lightDead;
    public GameObject lightStar;
    public TimeController timeController;

    public GameObject[] objDrone;

    void Start () {
        // Stops all traps before the panel builds its result.
        GameManager.Instance.trapManager.StopAll();
        btnHome.onClick.AddListener (ClickHome);
        btnNext.onClick.AddListener (ClickNext);
        btnReplay.onClick.AddListener (ClickReplay);

        UIGameplay.instance.bgDark.SetActive (true);

        string strMode = string.Empty;

        // Modes 0, 1 and 2 map to the medium, hard and crazy labels; any other value leaves the
        // label empty.
        switch (ItemManager.droneSpecialMode) {
            case 0:
                strMode = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.btn_medium);
                break;
            case 1:
                strMode = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.btn_hard);
                break;
            case 2:
                strMode = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.title_crazy_mode);
                break;
        }
        
        // Mission text fills the localized template with D plus the level number, then appends the
        // mode label.
        txtMission.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_mission,"D" + ItemManager.levelDroneSpecial.ToString()) + " - " + strMode;
        txtTime.text = timeController.timebonus.ToString();

        // levelDroneSpecial is 1-based, so level 1 activates objDrone[0].
        objDrone[ItemManager.levelDroneSpecial - 1].SetActive(true);

        if (GameManager.Instance.isWinSpecialMode) {
            Singleton<SoundManager>.Instance.PlayMusic (GAMESTATE.MUSIC_VICTORY2);
            txtTitle.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.popup_victory);
            
            // The stored pass value must equal the current mode, and after payout it becomes mode
            // + 1, so each mode of a level pays the table reward once and only in order 0, 1, 2.
            if (Singleton<ItemManager>.Instance.GetPassDroneSpecial(ItemManager.levelDroneSpecial) == ItemManager.droneSpecialMode) {
                valueCoinReward = coinValue[(ItemManager.levelDroneSpecial - 1) * 3 + ItemManager.droneSpecialMode];
                valueTicketReward = ticketValue[ItemManager.levelDroneSpecial - 1] + ItemManager.droneSpecialMode;

                

                txtAwardTicket.text = "x" + valueTicketReward.ToString();

                Singleton<AnalysticManager>.Instance.WinDroneMission(ItemManager.levelDroneSpecial, ItemManager.droneSpecialMode);

                // Modes 0 and 1 pay gold plus miniship tickets.
                if (ItemManager.droneSpecialMode < 2) {
                    int[] lstItem = { (int)TypeRewardAll.GOLD, (int)TypeRewardAll.TICKET_MINISHIP };
                    int[] lstAmount = { valueCoinReward, valueTicketReward };
                    UIRewardAll.instance.ShowItem(lstItem, lstAmount, false, false, 0);
                    imgCoin.sprite = sprGold;
                    Singleton<GoldInapp>.Instance.UpdateGold(valueCoinReward, CollectGold.DroneMission);
                    Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                } else {
                    // Mode 2 pays by level: crystals for levels 1, 2, 4 and 5, normal chests for 3
                    // and 6, epic chests for 7 and 8, each with tickets; level 8 reads index 23
                    // and gives 2 epic chests. Other level values pay nothing here but still
                    // record the pass.
                    switch (ItemManager.levelDroneSpecial) {
                        case 1:
                            int[] lstItem = { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem, lstAmount, false, false, 0);
                            imgCoin.sprite = sprCrystal;
                            Singleton<GoldInapp>.Instance.UpdateCrystal(valueCoinReward, CollectCrystal.DroneMission);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 2:
                            int[] lstItem2 = { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount2 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem2, lstAmount2, false, false, 0);
                            imgCoin.sprite = sprCrystal;
                            Singleton<GoldInapp>.Instance.UpdateCrystal(valueCoinReward, CollectCrystal.DroneMission);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 3:
                            int[] lstItem3 = { (int)TypeRewardAll.NORMAL_CHEST, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount3 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem3, lstAmount3, false, false, 0);
                            imgCoin.sprite = sprNormal;
                            Singleton<ItemManager>.Instance.AddNormalChest(valueCoinReward);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 4:
                            int[] lstItem4 = { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount4 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem4, lstAmount4, false, false, 0);
                            imgCoin.sprite = sprCrystal;
                            Singleton<GoldInapp>.Instance.UpdateCrystal(valueCoinReward, CollectCrystal.DroneMission);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 5:
                            int[] lstItem5 = { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount5 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem5, lstAmount5, false, false, 0);
                            imgCoin.sprite = sprCrystal;
                            Singleton<GoldInapp>.Instance.UpdateCrystal(valueCoinReward, CollectCrystal.DroneMission);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 6:
                            int[] lstItem6 = { (int)TypeRewardAll.NORMAL_CHEST, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount6 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem6, lstAmount6, false, false, 0);
                            imgCoin.sprite = sprNormal;
                            Singleton<ItemManager>.Instance.AddNormalChest(valueCoinReward);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 7:
                            int[] lstItem7 = { (int)TypeRewardAll.EPIC_CHEST, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount7 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem7, lstAmount7, false, false, 0);
                            imgCoin.sprite = sprEpic;
                            Singleton<ItemManager>.Instance.AddEpicChest(valueCoinReward);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                        case 8:
                            int[] lstItem8 = { (int)TypeRewardAll.EPIC_CHEST, (int)TypeRewardAll.TICKET_MINISHIP };
                            int[] lstAmount8 = { valueCoinReward, valueTicketReward };
                            UIRewardAll.instance.ShowItem(lstItem8, lstAmount8, false, false, 0);
                            imgCoin.sprite = sprEpic;
                            Singleton<ItemManager>.Instance.AddEpicChest(valueCoinReward);
                            Singleton<ItemManager>.Instance.SetTicketMiniship(valueTicketReward);
                            break;
                    }
                }

                // Advancing the pass value stops a replay of this mode from paying the table
                // reward again.
                Singleton<ItemManager>.Instance.SetPassDroneSpecial(ItemManager.levelDroneSpecial, ItemManager.droneSpecialMode + 1);
            } else {
                // Replay payout grows with level and mode, e.g. level 3 in mode 1 gives 500 + 300
                // + 500 = 1300 gold.
                valueCoinReward = defaultCoin + (100 * ItemManager.levelDroneSpecial) + (500 * ItemManager.droneSpecialMode);
                ShowRewardGold();
            }

            // Gold amounts print as plain numbers, while counts of 5 or less, the crystal and
            // chest amounts, get an x prefix, e.g. x3.
            if (valueCoinReward > 5) {
                txtAward.text = valueCoinReward.ToString("n0");
            } else {
                txtAward.text = "x" + valueCoinReward.ToString("n0");
            }
        } else {
            // A loss pays nothing and only reports the level and mode to analytics.
            Singleton<SoundManager>.Instance.PlayMusic (GAMESTATE.MUSIC_DEFEAT); 
            lightDead.SetActive(true);
            txtTitle.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_defeated);
            txtAward.text = "0";
            txtAwardTicket.text = "0";

            Singleton<AnalysticManager>.Instance.LoseDroneMission(ItemManager.levelDroneSpecial,ItemManager.droneSpecialMode);
        }
	}

    /// <summary>
    /// Runs whenever the panel is disabled, so the dark background and floating ads are cleared
    /// however it closes.
    /// </summary>
    private void OnDisable() {
        DeactiveAll();
    }

    private void DeactiveAll() {
        UIGameplay.instance.bgDark.SetActive(false);
        TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.HideFloatAds();
    }

    void ClickHome () {
        SoundManager.instance.PlaySoundFx (GAMESTATE.SOUND_CLICK);
        UpdateSkin();
        UIGameplay.instance.ClickHome();
    }

    void ClickNext () {
        SoundManager.instance.PlaySoundFx (GAMESTATE.SOUND_CLICK);
        UpdateSkin();
        UIGameplay.instance.ClickNextLevel();
    }

    /// <summary>
    /// Replay skips UpdateSkin and goes straight to the lose-replay flow.
    /// </summary>
    void ClickReplay () {
        SoundManager.instance.PlaySoundFx (GAMESTATE.SOUND_CLICK);
        UIGameplay.instance.ClickReplayLose();
    }    

    /// <summary>
    /// Copies the saved active skin for ships 1–10 from keys SkinActive1 to SkinActive10,
    /// defaulting to 0, into ItemManager's static fields.
    /// </summary>
    void UpdateSkin() {
        ItemManager.indexSkinSpaceship1 = PlayerPrefs.GetInt ("SkinActive" + 1, 0);        
        ItemManager.indexSkinSpaceship2 = PlayerPrefs.GetInt ("SkinActive" + 2, 0);
        ItemManager.indexSkinSpaceship3 = PlayerPrefs.GetInt ("SkinActive" + 3, 0);
        ItemManager.indexSkinSpaceship4 = PlayerPrefs.GetInt ("SkinActive" + 4, 0);
        ItemManager.indexSkinSpaceship5 = PlayerPrefs.GetInt ("SkinActive" + 5, 0);
        ItemManager.indexSkinSpaceship6 = PlayerPrefs.GetInt ("SkinActive" + 6, 0);
        ItemManager.indexSkinSpaceship7 = PlayerPrefs.GetInt ("SkinActive" + 7, 0);
        ItemManager.indexSkinSpaceship8 = PlayerPrefs.GetInt ("SkinActive" + 8, 0);
        ItemManager.indexSkinSpaceship9 = PlayerPrefs.GetInt ("SkinActive" + 9, 0);
        ItemManager.indexSkinSpaceship10 = PlayerPrefs.GetInt ("SkinActive" + 10, 0);
    }

    /// <summary>
    /// Shows the gold popup and credits valueCoinReward under the special-mode source; only the
    /// replay payout uses it.
    /// </summary>
    void ShowRewardGold () {
        UIRewardAll.instance.ShowGold(valueCoinReward);
        imgCoin.sprite = sprGold;
        Singleton<GoldInapp>.Instance.UpdateGold(valueCoinReward, CollectGold.SpecialMode);
    }
}
