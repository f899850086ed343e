/*
 * Runs the booster popup shown before a campaign or endless run. The player toggles bullet, super,
 * health, bomb and shield boosters and a starting ship, steps through three campaign difficulties,
 * starts the run and claims the weekly quest. Selections live in static ItemManager flags and
 * counts: selecting an item takes stock (or nothing at high VIP tiers), and deselecting or closing
 * gives the same amount back. Start caches button images, replays the last run's choices saved by
 * RecordItemInGame, and prices purchases by difficulty. Show wires the start button, and Update
 * ticks the quest countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeFen;
using ZalnoTra;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup is reached through SingletonPopup. Most fields below are scene references that the
/// click handlers show, hide or restyle.
/// </summary>
public class UICustomItem : SingletonPopup<UICustomItem>
{
    /// <summary>
    /// Type-choice panels for bomb and shield. ClickBomb and ClickShield each close the other's
    /// panel, so only one is open at a time.
    /// </summary>
    [Header("Top Content")] public GameObject panelUniqueItemBomb;
    public GameObject panelUniqueItemShield;
    /// <summary>
    /// Ship images indexed by ItemManager.startShip. Entry 0 is the image shown when no ship has
    /// been chosen.
    /// </summary>
    public List<Sprite> listSprSpace;
    public Button btnBullet;
    public Button btnSuper;
    public Button btnHealth;
    public Button btnBomb;
    public Button btnShield;
    public Button btnSpaceship;
    public Text txtBullet;
    public Text txtSuper;
    public Text txtHealth;
    public Text txtBomb;
    public Text txtShield;
    public Image imgSpaceship;
    public Image iconBomb;
    /// <summary>
    /// Bomb icons indexed by ItemManager.typeActiveBomb: 0 for the basic bomb and 1 for thunder, as
    /// SelectUniqueBomb uses them.
    /// </summary>
    public Sprite[] sprBomb;
    public Image iconShield;
    /// <summary>
    /// Shield icons indexed by ItemManager.typeActiveInvi: 0 for basic, 1 for ice and 2 for fire.
    /// </summary>
    public Sprite[] sprShield;
    /// <summary>
    /// Element 0 belongs to the ice shield and element 1 to the fire shield. Start darkens
    /// whichever one is not owned and shows its notice.
    /// </summary>
    public Image[] imgShieldItem;
    public GameObject[] shieldItemNoti;
    public Button btnClose;
    /// <summary>
    /// sprSelect and sprUnSelect are swapped onto each item button's own Image to mark whether that
    /// booster is chosen.
    /// </summary>
    public Sprite sprSelect;
    public Sprite sprUnSelect;
    /// <summary>
    /// The campaign bottom area stays visible unless Show is called for endless, which switches to
    /// botContentEndless.
    /// </summary>
    public GameObject botContentCampaign;
    public GameObject botContentEndless;
    public GameObject titleCampaign;
    public Text txtLevelCampaign;
    /// <summary>
    /// One label per campaign difficulty, 0 to 2. UpdateUI activates only the label matching index.
    /// </summary>
    [Header("Bot Content")] public GameObject[] txtMode;
    public Button btnBack;
    public Button btnNext;
    public Button btnStart;
    public Text txtGoldAward;
    public GameObject goldBonusSub;
    public Text txtGoldAwardBonus;
    public Text txtRequire;
    public GameObject starRequire;

    /// <summary>
    /// Indexed by the integer value of RecommentItem, so the list order must match that enum.
    /// CheckRecommentItem enables one entry to highlight a suggested item, and each click handler
    /// disables its own entry.
    /// </summary>
    [Header("List Animator ")]
    public List<Animator> animatorItem = new List<Animator>();
    [Header("Weeky Quest")]
    public GameObject requireObj;
    /// <summary>
    /// Quest icons indexed by week number minus one in CheckCurrentQuest.
    /// </summary>
    public Sprite[] listIconQuest;
    public Sprite sprHalloween;
    public Image imgItemQuest;
    public Text txtDesQuest;
    public Text txtQuestTarget;
    public Text txtTimeNextQuest;
    public Text txtValueTicket;
    public Text txtValueCoin;
    public Image imgQuestCoin;
    public Sprite sprCoin;
    public Sprite sprCrystal;
    /// <summary>
    /// Covers the quest area while the player level is 10 or below, as set in Start.
    /// </summary>
    public GameObject lockQuest;
    public GameObject questEnable;
    public GameObject questDisable;
    /// <summary>
    /// Shown only when quest progress reaches its target, and hidden again on claim or when a new
    /// quest opens.
    /// </summary>
    public GameObject btnClaim;

    /// <summary>
    /// currentWeek and currentQuest are 1-based numbers read from ItemManager in CheckCurrentQuest.
    /// Every list lookup subtracts one.
    /// </summary>
    private int currentWeek;
    private int currentQuest;
    /// <summary>
    /// The moment the next quest becomes available, loaded by UpdateTime from the TimeWaittingQuest
    /// timestamp. countWaitting is this moment minus now; zero or less means the quest is open.
    /// </summary>
    private DateTime timeWaittingQuest;
    private TimeSpan countWaitting;
    private Image imgBullet;
    private Image imgSuper;
    private Image imgHealth;
    private Image imgBomb;
    private Image imgShield;
    private Image imgSpace;
    /// <summary>
    /// The selected campaign difficulty, 0 to 2. Start seeds it from the level's stored pass count
    /// and the back and next buttons move it. UpdateUI hides whichever button would leave that
    /// range.
    /// </summary>
    private int index;
    /// <summary>
    /// True while Update should refresh the countdown text and watch for it to expire.
    /// </summary>
    private bool isCountTime;
    /// <summary>
    /// Star total needed to play the selected difficulty. UpdateUI recomputes it and PlayCampaign
    /// checks it again.
    /// </summary>
    private int conditionStar;
    /// <summary>
    /// Set by ClickStart, so OnDestroy can tell a started run from a closed popup.
    /// </summary>
    private bool isClickPlay;


    private int[] priceOfItem = new int[6] { 1000, 2000, 5000, 4000, 3000, 500 };
    /// <summary>
    /// Gold prices for buying one unit when the player has no stock. Start scales them once by the
    /// difficulty index read at that moment. The bomb and shield selectors multiply them further
    /// per type.
    /// </summary>
    private int costBullet = 1000;
    private int costSuper = 2000;
    private int costHealth = 5000;
    private int costBomb = 4000;
    private int costShield = 3000;

    void Start()
    {
        // Clears any ship suggestion left from an earlier opening. ClickStart sets it again when
        // it offers a ship.
        ItemManager.shipRecommend = 0;
        btnClose.onClick.AddListener(() => { ClickClose(); });
        btnBullet.onClick.AddListener(() => { ClickBullet(); });
        btnSuper.onClick.AddListener(() => { ClickSuper(); });
        btnHealth.onClick.AddListener(() => { ClickHealth(); });
        btnBomb.onClick.AddListener(() => { ClickBomb(); });
        btnShield.onClick.AddListener(() => { ClickShield(); });
        btnSpaceship.onClick.AddListener(() => { ClickSpaceShip(); });
        btnBack.onClick.AddListener(() => { ClickBackMode(); });
        btnNext.onClick.AddListener(() => { ClickNextMode(); });
        btnClaim.GetComponent<Button>().onClick.AddListener(ClaimWeekyQuest);

        // Images are cached before UpdateValueItem and AutoRecommentItem run, because both write
        // sprites into them; ChangeImageSpaceship, for example, needs imgSpace.
        imgBullet = btnBullet.GetComponent<Image>();
        imgSuper = btnSuper.GetComponent<Image>();
        imgHealth = btnHealth.GetComponent<Image>();
        imgBomb = btnBomb.GetComponent<Image>();
        imgShield = btnShield.GetComponent<Image>();
        imgSpace = btnSpaceship.GetComponent<Image>();

        // UpdateValueItem must run before AutoRecommentItem. It resets the labels and startShip to
        // defaults, and the restored selections then overwrite them.
        UpdateValueItem();
        AutoRecommentItem();
        CheckRecommentItem();
        txtLevelCampaign.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.title_level_with_value, GameManager.levelScene, null);
        // index first holds the level number only to build the key. The stored pass count for that
        // level, 1 when absent, becomes the starting difficulty. It is capped at 2 and not raised
        // from below.
        index = GameManager.levelScene;
        index = DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + index, 1);
        if (index > 2)
            index = 2;
        UpdateUI();
        // Prices rise by 30% on difficulty 1 and 60% on difficulty 2, then are cut down to a
        // multiple of 500. Super: 2000 × 1.3 / 500 = 5.2, kept as 5, gives 2500. Bullet on
        // difficulty 2: 1000 × 1.6 / 500 = 3.2 gives 1500. Changing difficulty later does not
        // rerun this.
        if (index == 1)
        {
            costBullet = (int)(costBullet * 1.3f / 500f) * 500;
            costSuper = (int)(costSuper * 1.3f / 500f) * 500;
            costHealth = (int)(costHealth * 1.3f / 500f) * 500;
            costBomb = (int)(costBomb * 1.3f / 500f) * 500;
            costShield = (int)(costShield * 1.3f / 500f) * 500;
        }
        else if (index == 2)
        {
            costBullet = (int)(costBullet * 1.6f / 500f) * 500;
            costSuper = (int)(costSuper * 1.6f / 500f) * 500;
            costHealth = (int)(costHealth * 1.6f / 500f) * 500;
            costBomb = (int)(costBomb * 1.6f / 500f) * 500;
            costShield = (int)(costShield * 1.6f / 500f) * 500;
        }
        Debug.Log(costBullet);
        Debug.Log(costSuper);
        Debug.Log(costHealth);
        Debug.Log(costBomb);
        Debug.Log(costShield);

        // Weekly quests unlock only above player level 10. Below that, lockQuest keeps the quest
        // area covered.
        if (DecodeData.Get(GAMESTATE.LEVEL, 0) > 10)
        {
            // ItemManager refreshes its quest timing first, then UpdateTime loads the wait.
            // Counting starts only while some wait remains, and CheckCurrentQuest draws the open
            // or waiting state from that same countWaitting.
            Singleton<ItemManager>.Instance.UpdateTimeWeekyQuest();
            UpdateTime();
            if (countWaitting.TotalSeconds > 0)
            {
                isCountTime = true;
            }
            CheckCurrentQuest();
        }
        else
        {
            lockQuest.SetActive(true);
        }
        // Shows the icon for the bomb type currently set in ItemManager. AutoRecommentItem may
        // have just reset that type to 0.
        iconBomb.sprite = sprBomb[ItemManager.typeActiveBomb];
        // A stored 0 means that shield kind is not owned, so its image turns black and its notice
        // appears.
        if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE, 0) == 0)
        {
            imgShieldItem[0].color = Color.black;
            shieldItemNoti[0].SetActive(true);
        }
        if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE, 0) == 0)
        {
            imgShieldItem[1].color = Color.black;
            shieldItemNoti[1].SetActive(true);
        }

    }

    /// <summary>
    /// Clears the flag that Show raised. If the popup goes away without the start button having
    /// been pressed, only the bomb flag is dropped here; ClickClose is what returns the other
    /// boosters.
    /// </summary>
    private void OnDestroy()
    {
        ItemManager.isShowBoosterPopup = false;
        if (isClickPlay == false)
        {
            ItemManager.activeBoom = false;
        }
    }

    /// <summary>
    /// Highlights at most one booster, and only when a player past level 4 reopens the level they
    /// last lost. Items are checked in enum order and the loop stops at the first one never marked
    /// IsUsed. If that item is owned, its animator starts and it is marked used. If it is not
    /// owned, nothing happens and the same item is checked first next time. For example, with
    /// Bullet used and Super unmarked but unowned, Health is never reached.
    /// </summary>
    private void CheckRecommentItem()
    {
        if (DecodeData.Get(GAMESTATE.LEVEL, 0) > 4 && GameManager.levelScene == GAMESTATE.lastLoseLevel)
        {
            for (int i = 0; i < 6; i++)
            {
                RecommentItem item = (RecommentItem)i;
                if (PlayerPrefs.GetInt("IsUsed" + item.ToString(), 0) == 0)
                {
                    if (CheckHasItem(item) == true)
                    {
                        animatorItem[i].enabled = true;
                        PlayerPrefs.SetInt("IsUsed" + item.ToString(), 1);
                    }
                    break;
                }
            }
        }


    }

    /// <summary>
    /// Reports whether the item could be selected without buying: either stock above zero or a VIP
    /// tier above the item's threshold (Super 8, Health 9, Bomb 6, Shield 7, ship 2). Bullet has no
    /// VIP bypass. A ship counts when any of the NumSpaceship2 through NumSpaceship10 counts is
    /// positive.
    /// </summary>
    private bool CheckHasItem(RecommentItem item)
    {
        bool isActive = false;
        switch (item)
        {
            case RecommentItem.ItemBullet:
                isActive = ItemManager.numPower > 0;
                break;
            case RecommentItem.ItemSuper:

                isActive = ItemManager.numSuper > 0 || ItemManager.vip > 8;
                break;
            case RecommentItem.ItemHeath:
                isActive = ItemManager.numLife > 0 || ItemManager.vip > 9;
                break;
            case RecommentItem.ItemBomb:
                isActive = ItemManager.numBoom > 0 || ItemManager.vip > 6;
                break;
            case RecommentItem.ItemShield:
                isActive = ItemManager.numShield > 0 || ItemManager.vip > 7;
                break;
            case RecommentItem.ItemSpaceShip:
                isActive = PlayerPrefs.GetInt("NumSpaceship2", 0) > 0 || ItemManager.vip > 2 ||
                           PlayerPrefs.GetInt("NumSpaceship3", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship4", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship5", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship6", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship7", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship8", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship9", 0) > 0 ||
                           PlayerPrefs.GetInt("NumSpaceship10", 0) > 0;
                break;
        }

        return isActive;
    }

    /// <summary>
    /// Refreshes everything that depends on index: the back and next buttons, the difficulty label,
    /// the shared GameManager difficulty, the gold reward preview and the star requirement. It runs
    /// from Start and after each back or next click.
    /// </summary>
    private void UpdateUI()
    {
        // Both buttons are shown first, then the one at an end of the 0 to 2 range is hidden. This
        // is what keeps ClickBackMode and ClickNextMode from stepping out of range.
        btnNext.gameObject.SetActive(true);
        btnBack.gameObject.SetActive(true);

        if (index == 0)
        {
            btnBack.gameObject.SetActive(false);
        }
        else if (index == 2)
        {
            btnNext.gameObject.SetActive(false);
        }

        switch (index)
        {
            case 0:
                txtMode[0].SetActive(true);
                txtMode[1].SetActive(false);
                txtMode[2].SetActive(false);
                break;
            case 1:
                txtMode[0].SetActive(false);
                txtMode[1].SetActive(true);
                txtMode[2].SetActive(false);
                break;
            case 2:
                txtMode[0].SetActive(false);
                txtMode[1].SetActive(false);
                txtMode[2].SetActive(true);
                break;
            default:
                break;
        }

        GameManager.difficultLevelCampaign = index;

        var currentLevel = GameManager.levelScene;
        var currentUserLevel = DecodeData.Get(GAMESTATE.LEVEL, 0);
        var currentPass = DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + currentLevel, 1);
        // richX is 10 when the level's stored pass count already reaches the selected difficulty,
        // and 1 otherwise. For example, pass 2 with index 1 gives 10, since 2 >= 1 + 1. It is
        // passed, with the level, difficulty and VIP tier, to the reward calculation.
        var checkPass = currentPass >= index + 1;
        var richX = checkPass == true ? 10 : 1;
        var endGold = new EndGameGoldManager();
        var currentGold = endGold.TotalCampainGoldReward(currentLevel, index, richX, ItemManager.vip);

        // With the subscription flag set, a bonus of one fifth of the reward is shown, truncated:
        // a reward of 1234 shows +246. Only the displayed text is produced here.
        if (PlayerPrefs.GetInt("Golden_Subscription") == 1)
        {
            goldBonusSub.SetActive(true);
            int totalBonusGold = (int)(currentGold * 0.2f);
            txtGoldAwardBonus.text = "+" + totalBonusGold.ToString("n0");
        }
        else
        {
            goldBonusSub.SetActive(false);
            txtGoldAwardBonus.text = string.Empty;
        }

        txtGoldAward.text = currentGold.ToString("n0");
        // Stars needed grow with the level, and faster at higher difficulty. The level is divided
        // by 8, 6 or 4 for index 0, 1 or 2, then 1 is added (plus 1 more on index 2), and the sum
        // is multiplied by ten. Level 20 on index 1 needs (3 + 1) × 10 = 40. Level 60 on index 2
        // needs (15 + 1 + 1) × 10 = 170, then 230 after the +60 below.
        conditionStar = (currentLevel / (8 - 2 * index) + 1 + (index / 2)) * 10;
        if (index == 1 && currentLevel >= 100)
            conditionStar += 30;
        else if (index == 2 && currentLevel >= 50)
            conditionStar += 60;
        Debug.Log("StarRequire:" + conditionStar);
        // Difficulty 0 never shows a requirement. This matches PlayCampaign, which also skips the
        // star check there.
        if (Singleton<ItemManager>.Instance.GetAllCurrentStar() < conditionStar && index != 0)
        {
            starRequire.gameObject.SetActive(true);
            txtRequire.text = conditionStar.ToString();
        }
        else
        {
            starRequire.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the popup for campaign or endless play. The start button's handler is attached here
    /// rather than in Start because it needs the mode. Campaign keeps the default bottom panels;
    /// endless swaps in its own and hides the campaign title.
    /// </summary>
    public void Show(bool isEndless)
    {
        // Cleared again in OnDestroy.
        ItemManager.isShowBoosterPopup = true;
        if (isEndless == true)
        {
            botContentCampaign.SetActive(false);
            botContentEndless.SetActive(true);
            titleCampaign.SetActive(false);
            btnStart.onClick.AddListener(() => { ClickStart(true); });
        }
        else
        {
            btnStart.onClick.AddListener(() => { ClickStart(false); });
        }

        base.Show(null, true, null);
    }

    /// <summary>
    /// Fills each booster's count label from ItemManager, showing ∞ where the VIP tier makes the
    /// item free: bomb above 6 (basic type only), shield above 7, super above 8 and health above 9.
    /// It then resets the ship image and startShip to the default ship, which AutoRecommentItem may
    /// change right afterwards.
    /// </summary>
    private void UpdateValueItem()
    {
        string sym = "∞";

        if (ItemManager.vip > 6)
        {
            if (ItemManager.typeActiveBomb == 0)
            {
                txtBomb.text = sym;
                txtBomb.fontSize = 40;
            }
            else
            {
                txtBomb.fontSize = 25;
                txtBomb.text = "X" + ItemManager.numBoom;
            }
        }
        else
        {
            txtBomb.text = "X" + ItemManager.numBoom;
        }
        if (ItemManager.vip > 7)
        {
            txtShield.text = sym;
            txtShield.fontSize = 40;
        }
        else
        {
            txtShield.fontSize = 25;
            txtShield.text = "X" + ItemManager.numShield;
        }
        if (ItemManager.vip > 8)
        {
            txtSuper.text = sym;
            txtSuper.fontSize = 60;
            txtSuper.resizeTextMaxSize = 60;
        }
        else
        {
            txtSuper.text = "X" + ItemManager.numSuper;
        }
        if (ItemManager.vip > 9)
        {
            txtHealth.text = sym;
            txtHealth.fontSize = 60;
            txtHealth.resizeTextMaxSize = 60;
        }
        else
        {
            txtHealth.text = "X" + ItemManager.numLife;
        }
        txtBullet.text = "X" + ItemManager.numPower;
        ChangeImageSpaceship();
        ItemManager.startShip = 0;

    }

    /// <summary>
    /// With isChoose false, index is ignored and the default ship at entry 0 is shown with the
    /// unselected frame. With isChoose true, the ship at index is shown selected. SetNativeSize
    /// then sizes the image to whichever sprite was set.
    /// </summary>
    public void ChangeImageSpaceship(int index = 0, bool isChoose = false)
    {
        if (isChoose == false)
        {
            imgSpaceship.sprite = listSprSpace[0];
            imgSpace.sprite = sprUnSelect;
        }
        else
        {
            imgSpaceship.sprite = listSprSpace[index];
            imgSpace.sprite = sprSelect;
        }
        imgSpaceship.SetNativeSize();
    }

    /// <summary>
    /// Runs the weekly quest countdown while isCountTime is set.
    /// </summary>
    private void Update()
    {
        if (isCountTime)
        {
            // countWaitting is refreshed only in the else branch, so expiry is noticed on the
            // frame after the wait runs out. On expiry the quest card opens, a new cooldown for
            // the current quest number is stored under CountDownWeekyQuest, and counting stops.
            if (countWaitting.TotalSeconds <= 0)
            {
                questDisable.gameObject.SetActive(false);
                questEnable.gameObject.SetActive(true);
                btnClaim.SetActive(false);
                CheckCurrentQuest();
                // The cooldown table is 0-based, hence the quest number minus one.
                timeWaittingQuest = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(ItemManager.timeCooldownQuest[Singleton<ItemManager>.Instance.GetCurrentWeekyQuest() - 1]);
                Singleton<ItemManager>.Instance.WriteTimestamp("CountDownWeekyQuest", timeWaittingQuest);
                isCountTime = false;
            }
            else
            {
                countWaitting = timeWaittingQuest - Singleton<TimeFromToGoogle>.Instance.Now();
                // Waits of a day or more add a day count: 1 day, 2 h, 3 min and 4 s reads "1 Days
                // 02:03:04". Shorter waits show only "02:03:04".
                if (countWaitting.Days >= 1)
                {
                    txtTimeNextQuest.text = string.Format("{0:D1} Days  {1:D2}:{2:D2}:{3:D2}", countWaitting.Days, countWaitting.Hours, countWaitting.Minutes, countWaitting.Seconds);
                }
                else
                {
                    txtTimeNextQuest.text = string.Format("{0:D2}:{1:D2}:{2:D2}", countWaitting.Hours, countWaitting.Minutes, countWaitting.Seconds);
                }
            }
        }
    }

    /// <summary>
    /// Gate checks run in order. Difficulty 2 needs a stored pass count of at least 2, difficulty 1
    /// needs at least 1, and then the star total must reach conditionStar unless difficulty is 0. A
    /// failed check shows a dialog and the popup stays open. Because a missing pass value reads as
    /// 1, difficulty 1 is open on any level with no record.
    /// </summary>
    public void PlayCampaign()
    {
        var currentLevel = GameManager.levelScene;
        var currentUserLevel = DecodeData.Get(GAMESTATE.LEVEL, 0);
        var currentPass = DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + currentLevel, 1);
        if (index == 2 && currentPass < 2)
        {
            SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_pass_hard_mode_first), null, null, string.Empty);
            return;
        }

        if (index == 1 && currentPass < 1)
        {
            SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("msg_pass_medium"), null, null, string.Empty);
            return;
        }

        if (Singleton<ItemManager>.Instance.GetAllCurrentStar() < conditionStar && index != 0)
        {
            SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.msg_not_enough_star), null, null, string.Empty);
        }
        else
        {
            DialogItemManager.check = true;
            // The level, the chosen boosters and the analytics event are recorded only after the
            // hide finishes, just before the loading scene starts. RecordItemInGame saves the
            // selection that AutoRecommentItem restores next time.
            Hide(delegate
            {
                GAMESTATE.recordlevelPlay = currentLevel;
                GAMESTATE.scrollLevelFirstTime = false;
                RecordItemInGame();
                Singleton<AnalysticManager>.Instance.PlayCampaignType(GameManager.levelScene, GameManager.difficultLevelCampaign);
                Singleton<WaitScene>.Instance.LoadScene("Loading");
            });
        }
    }

    /// <summary>
    /// Marks the run as started and tells ItemManager whether the weekly quest card is open. It
    /// then branches: campaign may first show a purchase recommendation, while endless checks the
    /// player level and any saved game.
    /// </summary>
    private void ClickStart(bool isEndless)
    {
        isClickPlay = true;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        if (questEnable.activeInHierarchy)
            ItemManager.isQuestAvaiable = true;
        else ItemManager.isQuestAvaiable = false;

        if (isEndless == false)
        {
            // Random.Range with integers excludes 101, so rate runs from 0 to 100. The chance of a
            // recommendation is (rateRecommendPopup + 1) in 101; a rate of 30 gives 31 in 101.
            var rate = UnityEngine.Random.Range(0, 101);
            if (rate <= ItemManager.rateRecommendPopup)
            {
                ShipType shipType = TSingleton<ShipRecommender>.Instance.GetRecommendShipOnStart(GameManager.levelScene, (GameMode)GameManager.difficultLevelCampaign, ItemManager.startShip);
                // A card or skin suggestion takes priority over a ship suggestion. Either is shown
                // only when CheckShowPopupInapp allows it, and while a suggestion is shown,
                // PlayCampaign is not called from here.
                if (TSingleton<ShipRecommender>.Instance.IsShouldRecommendCard(GameManager.levelScene))
                {
                    if (Singleton<ItemManager>.Instance.CheckShowPopupInapp())
                    {
                        ItemManager.isRecommendShowFirst = false;
                        // An even split: values 0 to 49 out of 0 to 99 pick a card, the rest a
                        // skin.
                        if (UnityEngine.Random.Range(0, 100) < 50)
                        {
                            Debug.LogError("Recommend card (random card) ......");
                            SingletonPopup<UIRecommnedGun>.Instance.Show(TypeRecommend.CARD);
                        }
                        else
                        {
                            Debug.LogError("Recommend skin (random skin) ......");
                            SingletonPopup<UIRecommnedGun>.Instance.Show(TypeRecommend.SKIN);
                        }

                    }
                    else
                    {
                        PlayCampaign();
                    }
                }
                else if (shipType != ShipType.NoThing)
                {
                    if (Singleton<ItemManager>.Instance.CheckShowPopupInapp())
                    {
                        ItemManager.isRecommendShowFirst = false;
                        // The suggested ship is stored in ItemManager before the recommendation
                        // popup opens.
                        ItemManager.shipRecommend = (int)shipType;
                        SingletonPopup<UIRecommnedGun>.Instance.Show(TypeRecommend.SHIP);
                    }
                    else
                    {
                        PlayCampaign();
                    }
                }
                else
                {
                    PlayCampaign();
                }
            }
            else
            {
                PlayCampaign();
            }
        }
        else
        {
            var userLevel = DecodeData.Get(GAMESTATE.LEVEL, 0);
            // Endless needs player level 4 or more.
            if (userLevel < 4)
            {
                SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("msg_pass3_level"), null, null, string.Empty);
                return;
            }

            var savedLives = PlayerPrefs.GetInt("SaveLife", 0);
            // A saved endless game with lives left offers to continue. Accepting keeps SaveGameNew
            // at 1 so the save is resumed. Declining sets it to 0 and clears the relife flag
            // before loading a fresh run. Both paths record the boosters before the scene loads.
            if (PlayerPrefs.GetInt("SaveGameNew") == 1 && savedLives > 0)
            {
                SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("msg_you_want_continue"),
                    delegate
                    {
                        PlayerPrefs.SetInt("SaveGameNew", 1);
                        Hide(delegate
                        {
                            RecordItemInGame();
                            Singleton<WaitScene>.Instance.LoadScene("LoadingEndLess");
                        });
                    },
                    delegate
                    {
                        DialogItemManager.check = true;
                        PlayerPrefs.SetInt("SaveGameNew", 0);
                        GameManager.relifeInlevel = false;
                        Hide(delegate
                        {
                            RecordItemInGame();
                            Singleton<WaitScene>.Instance.LoadScene("LoadingEndLess");
                        });
                    }, string.Empty);
            }
            else
            {
                DialogItemManager.check = true;
                PlayerPrefs.SetInt("SaveGameNew", 0);
                GameManager.relifeInlevel = false;
                // A fresh endless start always uses difficulty 0.
                GameManager.difficultLevelCampaign = 0;
                Hide(delegate
                {
                    RecordItemInGame();
                    Singleton<WaitScene>.Instance.LoadScene("LoadingEndLess");
                });
            }
        }
    }

    /// <summary>
    /// Relies on UpdateUI hiding the back button at index 0 to keep index within range. The new
    /// index takes effect through UpdateUI, including GameManager.difficultLevelCampaign.
    /// </summary>
    private void ClickBackMode()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        index--;
        UpdateUI();
    }

    /// <summary>
    /// Likewise relies on the next button being hidden at index 2.
    /// </summary>
    private void ClickNextMode()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        index++;
        UpdateUI();
    }

    /// <summary>
    /// Toggles the bullet booster; any click stops the highlight and marks the item used. A
    /// selected bullet is deselected and its unit returned. Otherwise a unit in stock is taken.
    /// With no stock, a buy dialog charges costBullet and selects the item without changing stock,
    /// or opens the not-enough-gold dialog. Bullet has no VIP bypass.
    /// </summary>
    private void ClickBullet()
    {
        var itemCache = RecommentItem.ItemBullet;
        animatorItem[(int)itemCache].enabled = false;
        imgBullet.sprite = sprUnSelect;
        PlayerPrefs.SetInt("IsUsed" + itemCache.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        if (ItemManager.powerUp == true)
        {
            ItemManager.powerUp = false;
            imgBullet.sprite = sprUnSelect;
            ItemManager.numPower++;
        }
        else if (ItemManager.numPower > 0)
        {
            ItemManager.powerUp = true;
            imgBullet.sprite = sprSelect;
            ItemManager.numPower--;
        }
        else
        {
            SingletonPopup<UIDialogBuyItem>.Instance.Show(0, costBullet, delegate
            {
                if (Singleton<GoldInapp>.Instance.CheckGold(costBullet))
                {
                    Singleton<GoldInapp>.Instance.UpdateGold(-costBullet, SpendGold.ItemInGame);
                    Singleton<AnalysticManager>.Instance.CustomItem("Bullet", string.Empty);
                    ItemManager.powerUp = true;
                    imgBullet.sprite = sprSelect;
                }
                else
                {
                    SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costBullet);
                }
            }, null, 0, 0);
        }

        // The count goes to ItemManager and the label is redrawn at once. A purchase from the
        // dialog finishes later, but it does not change the count, so this text stays correct.
        Singleton<ItemManager>.Instance.UpdateNumPower(false);
        txtBullet.text = string.Format("x{0}", ItemManager.numPower);
    }

    /// <summary>
    /// The same toggle as ClickBullet, except that VIP above 8 selects without stock and the label
    /// then shows ∞.
    /// </summary>
    private void ClickSuper()
    {
        var itemCache = RecommentItem.ItemSuper;
        animatorItem[(int)itemCache].enabled = false;
        imgSuper.sprite = sprUnSelect;
        PlayerPrefs.SetInt("IsUsed" + itemCache.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        if (ItemManager.superPower == true)
        {
            ItemManager.superPower = false;
            imgSuper.sprite = sprUnSelect;
            if (ItemManager.vip < 9)
                ItemManager.numSuper++;
        }
        else if (ItemManager.numSuper > 0 || ItemManager.vip > 8)
        {
            ItemManager.superPower = true;
            imgSuper.sprite = sprSelect;
            // VIP 9 and above selects Super without consuming stock, so the deselect branch above
            // adds nothing back there either.
            if (ItemManager.vip < 9)
                ItemManager.numSuper--;
        }
        else
        {
            SingletonPopup<UIDialogBuyItem>.Instance.Show(1, costSuper, delegate
            {
                if (Singleton<GoldInapp>.Instance.CheckGold(costSuper))
                {
                    Singleton<GoldInapp>.Instance.UpdateGold(-costSuper, SpendGold.ItemInGame);
                    Singleton<AnalysticManager>.Instance.CustomItem("Super", string.Empty);
                    ItemManager.superPower = true;
                    imgSuper.sprite = sprSelect;
                }
                else
                {
                    SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costSuper);
                }
            }, null, 0, 0);
        }

        Singleton<ItemManager>.Instance.UpdateNumSuper(false);
        if (ItemManager.vip > 8)
        {
            txtSuper.text = "∞";
        }
        else
        {
            txtSuper.text = string.Format("x{0}", ItemManager.numSuper);
        }
    }

    /// <summary>
    /// The same toggle for the extra life, free above VIP 9. Both the decrement and the refund skip
    /// VIP 10 and above, so the count never moves for those tiers.
    /// </summary>
    private void ClickHealth()
    {
        var itemCache = RecommentItem.ItemHeath;
        animatorItem[(int)itemCache].enabled = false;
        imgHealth.sprite = sprUnSelect;
        PlayerPrefs.SetInt("IsUsed" + itemCache.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        {

            if (ItemManager.life == true)
            {
                ItemManager.life = false;
                imgHealth.sprite = sprUnSelect;
                if (ItemManager.vip < 10)
                    ItemManager.numLife++;
            }
            else if (ItemManager.numLife > 0 || ItemManager.vip > 9)
            {
                ItemManager.life = true;
                imgHealth.sprite = sprSelect;
                if (ItemManager.vip < 10)
                    ItemManager.numLife--;
            }
            else
            {
                SingletonPopup<UIDialogBuyItem>.Instance.Show(2, costHealth, delegate
                {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costHealth))
                    {
                        Singleton<AnalysticManager>.Instance.CustomItem("Health", string.Empty);
                        Singleton<GoldInapp>.Instance.UpdateGold(-costHealth, SpendGold.ItemInGame);

                        ItemManager.life = true;
                        imgHealth.sprite = sprSelect;
                    }
                    else
                    {
                        SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costHealth);
                    }
                }, null, 0, 0);
            }

            Singleton<ItemManager>.Instance.UpdateNumLife(false);
            if (ItemManager.vip > 9)
            {
                txtHealth.text = "∞";
            }
            else
            {
                txtHealth.text = string.Format("x{0}", ItemManager.numLife);
            }
        }
    }

    /// <summary>
    /// Closes the shield chooser first. When the thunder bomb is owned, the button does not select
    /// anything directly. It drops any active bomb, returning typeActiveBomb + 1 units (nothing for
    /// a basic bomb when the stored VIP tier is above 6), and toggles the bomb-type panel whose
    /// choices call SelectUniqueBomb. Without thunder, this is the plain basic-bomb toggle, free
    /// above VIP 6.
    /// </summary>
    private void ClickBomb()
    {
        panelUniqueItemShield.SetActive(false);
        var itemCache = RecommentItem.ItemBomb;
        animatorItem[(int)itemCache].enabled = false;
        imgBomb.sprite = sprUnSelect;

        if (DecodeData.Get(GAMESTATE.ITEM_BOMB_THUNDER, 0) == 1)
        {
            if (ItemManager.activeBoom == true)
            {
                ItemManager.activeBoom = false;
                imgBomb.sprite = sprUnSelect;
                // A basic bomb returns 1 unit; an active thunder bomb (type 1) returns 2
                // regardless of VIP.
                if (ItemManager.typeActiveBomb == 0)
                {
                    if (DecodeData.Get(GAMESTATE.VIP, 0) <= 6)
                        ItemManager.numBoom += ItemManager.typeActiveBomb + 1;
                }
                else
                {
                    ItemManager.numBoom += ItemManager.typeActiveBomb + 1;
                }
            }
            Singleton<ItemManager>.Instance.UpdateNumBoom(false);
            if (panelUniqueItemBomb.activeInHierarchy == false)
                panelUniqueItemBomb.SetActive(true);
            else
                panelUniqueItemBomb.SetActive(false);
        }
        else
        {
            if (ItemManager.activeBoom == true)
            {
                ItemManager.activeBoom = false;
                imgBomb.sprite = sprUnSelect;
                if (DecodeData.Get(GAMESTATE.VIP, 0) <= 6)
                    ItemManager.numBoom++;
            }
            else if (ItemManager.numBoom > 0 || ItemManager.vip > 6)
            {
                ItemManager.activeBoom = true;
                imgBomb.sprite = sprSelect;
                ItemManager.typeActiveBomb = 0;
                if (ItemManager.vip <= 6)
                    ItemManager.numBoom--;
            }
            else
            {
                SingletonPopup<UIDialogBuyItem>.Instance.Show(3, costBomb, delegate
                {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costBomb))
                    {
                        Singleton<AnalysticManager>.Instance.CustomItem("Bomb", string.Empty);
                        Singleton<GoldInapp>.Instance.UpdateGold(-costBomb, SpendGold.ItemInGame);
                        imgBomb.sprite = sprSelect;
                        ItemManager.activeBoom = true;
                        ItemManager.typeActiveBomb = 0;
                    }
                    else
                    {
                        SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costBomb);
                    }
                }, null, 0, 0);
            }
        }
        // ∞ appears only for a basic bomb at VIP above 6. A thunder bomb always costs stock, so
        // its count is shown in the smaller font.
        string sym = "∞";
        if (ItemManager.vip > 6)
        {
            if (ItemManager.typeActiveBomb == 0)
            {
                txtBomb.text = sym;
                txtBomb.fontSize = 40;
            }
            else
            {
                txtBomb.fontSize = 25;
                txtBomb.text = "X" + ItemManager.numBoom;
            }
        }
        else
        {
            txtBomb.text = "X" + ItemManager.numBoom;
        }

        PlayerPrefs.SetInt("IsUsed" + itemCache.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);

    }

    /// <summary>
    /// Mirrors ClickBomb for shields. It closes the bomb panel first. If the ice or fire shield is
    /// owned, it clears any active shield, returning typeActiveInvi + 1 units (basic 1, ice 2, fire
    /// 3; a basic shield is free when the stored VIP tier is above 7), then toggles the panel
    /// handled by SelectUniqueShield. Otherwise it is the plain basic-shield toggle, free above VIP
    /// 7.
    /// </summary>
    private void ClickShield()
    {
        panelUniqueItemBomb.SetActive(false);
        var itemCache = RecommentItem.ItemShield;
        animatorItem[(int)itemCache].enabled = false;
        imgShield.sprite = sprUnSelect;
        if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE, 0) == 1 ||
            DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE, 0) == 1)
        {
            Debug.Log("activeInvi:" + ItemManager.activeInvi);
            if (ItemManager.activeInvi == true)
            {
                imgShield.sprite = sprUnSelect;
                if (ItemManager.typeActiveInvi == 0)
                {
                    if (DecodeData.Get(GAMESTATE.VIP, 0) <= 7)
                        ItemManager.numShield += ItemManager.typeActiveInvi + 1;
                }
                else
                {
                    ItemManager.numShield += ItemManager.typeActiveInvi + 1;
                    Debug.Log("AAA");
                }
                ItemManager.activeInvi = false;
            }
            MGDebug.Log(DevId.Quarelix, "ItemManager.numShield 2:" + ItemManager.numShield);
            if (panelUniqueItemShield.activeInHierarchy == false)
                panelUniqueItemShield.SetActive(true);
            else
                panelUniqueItemShield.SetActive(false);
        }
        else
        {
            if (ItemManager.activeInvi == true)
            {
                ItemManager.activeInvi = false;
                imgShield.sprite = sprUnSelect;
                // VIP 8 and above took no stock, so nothing is returned there.
                if (ItemManager.vip < 8)
                    ItemManager.numShield++;
            }
            else if (ItemManager.numShield > 0 || ItemManager.vip > 7)
            {
                ItemManager.activeInvi = true;
                imgShield.sprite = sprSelect;
                ItemManager.typeActiveInvi = 0;
                if (ItemManager.vip < 8)
                    ItemManager.numShield--;
            }
            else
            {
                SingletonPopup<UIDialogBuyItem>.Instance.Show(4, costShield, delegate
                {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costShield))
                    {
                        Singleton<AnalysticManager>.Instance.CustomItem("Shield", string.Empty);
                        Singleton<GoldInapp>.Instance.UpdateGold(-costShield, SpendGold.ItemInGame);
                        ItemManager.activeInvi = true;
                        ItemManager.typeActiveInvi = 0;
                        imgShield.sprite = sprSelect;
                    }
                    else
                    {
                        SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShield);
                    }
                }, null, 0, 0);
            }
            Singleton<ItemManager>.Instance.UpdateNumShield(false);
        }
        // The same label rule as for bombs: ∞ only for a basic shield at VIP above 7.
        string sym = "∞";
        if (ItemManager.vip > 7)
        {
            if (ItemManager.typeActiveInvi == 0)
            {
                txtShield.text = sym;
                txtShield.fontSize = 40;
            }
            else
            {
                txtShield.fontSize = 25;
                txtShield.text = "X" + ItemManager.numShield;
            }
        }
        else
        {
            txtShield.text = "X" + ItemManager.numShield;
        }

        PlayerPrefs.SetInt("IsUsed" + itemCache.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
    }

    /// <summary>
    /// Stops the highlight, marks the ship item used and opens the ship chooser. This handler
    /// selects nothing itself.
    /// </summary>
    private void ClickSpaceShip()
    {
        var itemCache = RecommentItem.ItemSpaceShip;
        animatorItem[(int)itemCache].enabled = false;
        imgSpace.sprite = sprUnSelect;
        PlayerPrefs.SetInt("IsUsed" + itemCache.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        SingletonPopup<UIChooseSpaceship>.Instance.Show();
    }

    /// <summary>
    /// Cancels the popup and undoes every selection. The chosen ship's count is raised again, and
    /// each active booster returns what it took, skipping the VIP tiers that took nothing. Inside
    /// gameplay (UIGameplay.instance set), this happens after the hide and is followed by loading
    /// Home. Elsewhere it happens at once and the popup simply hides.
    /// </summary>
    private void ClickClose()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        if (UIGameplay.instance != null)
        {
            Hide(delegate
            {
                imgSpaceship.sprite = listSprSpace[0];
                // Ship k, the value of startShip, was taken from the count stored under
                // NumSpaceship(k + 1), so adding one there undoes AutoRecommentItem's decrement.
                // For example, startShip 3 restores NumSpaceship4.
                PlayerPrefs.SetInt("NumSpaceship" + (1 + ItemManager.startShip), PlayerPrefs.GetInt("NumSpaceship" + (1 + ItemManager.startShip), 0) + 1);
                ItemManager.startShip = 0;
                if (ItemManager.life == true)
                {
                    ItemManager.life = false;
                    if (ItemManager.vip < 10)
                        ItemManager.numLife++;
                    Singleton<ItemManager>.Instance.UpdateNumLife(false);
                }
                if (ItemManager.powerUp == true)
                {
                    ItemManager.powerUp = false;
                    ItemManager.numPower++;
                    Singleton<ItemManager>.Instance.UpdateNumPower(false);
                }
                if (ItemManager.superPower == true)
                {
                    ItemManager.superPower = false;
                    if (ItemManager.vip < 9)
                        ItemManager.numSuper++;
                    Singleton<ItemManager>.Instance.UpdateNumSuper(false);
                }
                if (ItemManager.activeBoom == true)
                {
                    ItemManager.activeBoom = false;
                    // Type 0 takes 1 unit (none at VIP 7 and above) and thunder takes 2, so this
                    // mirrors the amounts deducted in SelectUniqueBomb.
                    if (ItemManager.typeActiveBomb == 0)

                    {if (ItemManager.vip <= 6) ItemManager.numBoom++;}
                    else
                    {
                        ItemManager.numBoom +=2;
                    }
                    Singleton<ItemManager>.Instance.UpdateNumBoom(false);
                }
                // Type t took t + 1 units, except a basic shield that VIP 8 and above got free.
                if (ItemManager.activeInvi == true)
                {
                    ItemManager.activeInvi = false;
                    if (ItemManager.typeActiveInvi != 0 || ItemManager.vip <= 7)
                        ItemManager.numShield += ItemManager.typeActiveInvi + 1;
                    Singleton<ItemManager>.Instance.UpdateNumShield(false);
                }
                Singleton<WaitScene>.Instance.LoadScene("Home");
            });
        }
        else
        {
            imgSpaceship.sprite = listSprSpace[0];
            PlayerPrefs.SetInt("NumSpaceship" + (1 + ItemManager.startShip), PlayerPrefs.GetInt("NumSpaceship" + (1 + ItemManager.startShip), 0) + 1);
            ItemManager.startShip = 0;
            if (ItemManager.life == true)
            {
                ItemManager.life = false;
                if (ItemManager.vip < 10)
                    ItemManager.numLife++;
                Singleton<ItemManager>.Instance.UpdateNumLife(false);
            }
            if (ItemManager.powerUp == true)
            {
                ItemManager.powerUp = false;
                ItemManager.numPower++;
                Singleton<ItemManager>.Instance.UpdateNumPower(false);
            }
            if (ItemManager.superPower == true)
            {
                ItemManager.superPower = false;
                if (ItemManager.vip < 9)
                    ItemManager.numSuper++;
                Singleton<ItemManager>.Instance.UpdateNumSuper(false);
            }
            if (ItemManager.activeBoom == true)
            {
                ItemManager.activeBoom = false;
                // The same refund as in the gameplay branch, written as a formula: typeActiveBomb
                // + 1 units, skipped only for a basic bomb at VIP above 6.
                if (ItemManager.typeActiveBomb != 0 || ItemManager.vip <= 6)
                    ItemManager.numBoom += ItemManager.typeActiveBomb + 1;
                Singleton<ItemManager>.Instance.UpdateNumBoom(false);
            }
            if (ItemManager.activeInvi == true)
            {
                ItemManager.activeInvi = false;
                if (ItemManager.typeActiveInvi != 0 || ItemManager.vip <= 7)
                    ItemManager.numShield += ItemManager.typeActiveInvi + 1;
                Singleton<ItemManager>.Instance.UpdateNumShield(false);
            }
            base.Hide();
        }
    }

    /// <summary>
    /// Draws the weekly quest card from ItemManager's 1-based week and quest numbers. Rewards and
    /// the target come from the list entry for the quest. The icon and name come from the week, or
    /// from the event's own sprite and name while an event runs. Whether the quest is open depends
    /// on countWaitting, so UpdateTime must have run first.
    /// </summary>
    public void CheckCurrentQuest()
    {
        currentWeek = Singleton<ItemManager>.Instance.GetCurrentWeek();
        currentQuest = Singleton<ItemManager>.Instance.GetCurrentWeekyQuest();
        if (ItemManager.isCurrentEvent == false)
        {
            imgItemQuest.sprite = listIconQuest[currentWeek - 1];
        }
        else
        {
            imgItemQuest.sprite = sprHalloween;
        }
        imgItemQuest.SetNativeSize();
        txtValueTicket.text = "x" + WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward1;
        txtValueCoin.text = WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward2.ToString("n0");
        // Quests 11 and 12 pay their second reward in crystals, so the card shows the crystal
        // icon; ShowRewardWeekyQuest pays them the same way.
        if (currentQuest == 11 || currentQuest == 12)
        {
            imgQuestCoin.sprite = sprCrystal;
        }
        else
        {
            imgQuestCoin.sprite = sprCoin;
        }

        imgQuestCoin.SetNativeSize();
        if (countWaitting.TotalSeconds <= 0)
        {
            requireObj.SetActive(true);
            questDisable.SetActive(false);
            questEnable.SetActive(true);
            if (ItemManager.isCurrentEvent == false)
                txtDesQuest.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.txt_collect_weeky) + " <Color=#13FF00FF>" + TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(WeekyQuestManager.instance.listWeekyQuest[currentWeek - 1].questName) + "</Color>";
            else
                txtDesQuest.text = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.txt_collect_weeky) + " <Color=#13FF00FF>" + TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("txt_lifebuoy") + "</Color>";

            // Progress is capped in the text: 7 of 10 shows 7/10, while 12 of 10 shows 10/10 and
            // reveals the claim button.
            if (Singleton<ItemManager>.Instance.GetItemWeekyQuest() < WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].target)
                txtQuestTarget.text = Singleton<ItemManager>.Instance.GetItemWeekyQuest() + "/" + WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].target;
            else
            {
                txtQuestTarget.text = WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].target + "/" + WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].target;
                btnClaim.SetActive(true);
            }
        }
        else
        {
            // While waiting, the card is shown disabled and progress reads 0.
            requireObj.SetActive(false);
            questDisable.SetActive(true);
            questEnable.SetActive(false);
            txtQuestTarget.text = "0/" + WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].target;
        }

    }

    /// <summary>
    /// Grants the quest's ticket reward plus its coin reward, or crystals for quests 11 and 12. The
    /// grant is tagged with the normal or the x2 sources, and both items then appear in the reward
    /// popup. The sources set first are always overwritten below.
    /// </summary>
    private void ShowRewardWeekyQuest(int currentQuest, bool isX2Reward = false)
    {
        CollectGold gold = CollectGold.Campaign;
        CollectCrystal crystal = CollectCrystal.Achievement;
        if (isX2Reward == true)
        {
            gold = CollectGold.WeekyQuestX2;
            crystal = CollectCrystal.WeekyQuestX2;
            Singleton<AnalysticManager>.Instance.VideoWatched("X2WeekyQuest");
        }
        else
        {
            gold = CollectGold.WeekyQuest;
            crystal = CollectCrystal.WeekyQuest;
        }

        Singleton<ItemManager>.Instance.SetTicketMiniship(WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward1);
        if (currentQuest != 11 && currentQuest != 12)
        {
            Singleton<GoldInapp>.Instance.UpdateGold(WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward2, gold);
            int[] items = { (int)ItemType.TicketShip, (int)ItemType.Gold };
            int[] amounts = { WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward1, WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward2 };
            UIRewardAll.instance.ShowItem(items, amounts, false, false, 0, null, 0);
        }
        else
        {
            Singleton<GoldInapp>.Instance.UpdateCrystal(WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward2, crystal);
            int[] items = { (int)ItemType.TicketShip, (int)ItemType.Crystal };
            int[] amounts = { WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward1, WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward2 };
            UIRewardAll.instance.ShowItem(items, amounts, false, false, 0, null, 0);
        }
    }

    /// <summary>
    /// Handed to UIRewardAll.ShowVideoX2. When it runs, it waits 0.1 s, records a watched video and
    /// grants the same quest reward again under the x2 sources. That comes on top of the normal
    /// grant ClaimWeekyQuest already made.
    /// </summary>
    IEnumerator WaitShowReward(int quest)
    {
        yield return new WaitForSeconds(0.1f);
        Singleton<ItemManager>.Instance.SetDailyVideoWatched(1);
        ShowRewardWeekyQuest(quest, true);
    }

    /// <summary>
    /// Any VIP tier above 0 never gets the offer. Otherwise only quests 1 to 6 qualify, on a coin
    /// flip: Range(0, 2) yields 0 or 1.
    /// </summary>
    private bool CheckShowButtonX2Reward(int quest)
    {
        if (DecodeData.Get(GAMESTATE.VIP, 0) > 0)
        {
            return false;
        }
        var rate = UnityEngine.Random.Range(0, 2);
        if (quest <= 6 && rate == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Pays out the claimed quest and moves on to the next one. Every payout and analytics call
    /// uses currentQuest before CheckCurrentQuest refreshes it at the end, so they all refer to the
    /// quest just claimed.
    /// </summary>
    private void ClaimWeekyQuest()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);
        Singleton<AnalysticManager>.Instance.DoneQuest(currentQuest);
        btnClaim.SetActive(false);
        // Clan points scale with the ticket reward: 3 tickets give 600 points.
        Singleton<DungRequestBehaviour>.Instance.ContributeClanPoint(ClanPointSupply.WeeklyQuest,
            200 *
            WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward1);
        DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, 7);
        ShowRewardWeekyQuest(currentQuest, false);
        //show ads x2 reward weeky
        if (CheckShowButtonX2Reward(currentQuest) == true)
        {
            // A second roll from 0 to 99 is checked against rate_Weeky_X2Reward. With a rate of
            // 40, the overall chance for quests 1 to 6 is 0.5 × 0.4 = 20%.
            var rateX2WeekyReward = UnityEngine.Random.Range(0, 100);
            if (rateX2WeekyReward < ItemManager.rate_Weeky_X2Reward)
            {
                UIRewardAll.instance.ShowVideoX2(WaitShowReward(currentQuest), "X2WeeklyQuest", false);
            }
        }

        // Progress resets to 0 for the next quest.
        Singleton<ItemManager>.Instance.SetItemWeekyQuest(0);
        Singleton<AnalysticManager>.Instance.CollectTicket(WeekyQuestManager.instance.listWeekyQuest[currentQuest - 1].reward1, CollectTicket.Quest.ToString());
        // Quest 12 is handled separately: SetCurrentWeekyQuest gets true instead of false. At VIP
        // 12 and above, both timestamps are set to now, so there is no wait. Other tiers wait
        // until ItemManager.timeRemainQuest.
        if (Singleton<ItemManager>.Instance.GetCurrentWeekyQuest() == 12)
        {
            Singleton<ItemManager>.Instance.SetCurrentWeekyQuest(true);
            if (DecodeData.Get(GAMESTATE.VIP, 0) >= 12)
            {
                Singleton<ItemManager>.Instance.WriteTimestamp("TimeWeekyQuest", Singleton<TimeFromToGoogle>.Instance.Now());
                Singleton<ItemManager>.Instance.WriteTimestamp("TimeWaittingQuest", Singleton<TimeFromToGoogle>.Instance.Now());
            }
            else
            {
                timeWaittingQuest = ItemManager.timeRemainQuest;
                Singleton<ItemManager>.Instance.WriteTimestamp("TimeWaittingQuest", timeWaittingQuest);
            }
            requireObj.SetActive(false);
            Debug.Log("Reset Quest");
        }
        else
        {
            // The remaining old countdown is read before the quest number advances. A missing
            // timestamp reads as now, meaning the countdown is already over.
            var oldDay = Singleton<ItemManager>.Instance.ReadTimestamp("CountDownWeekyQuest", Singleton<TimeFromToGoogle>.Instance.Now());
            TimeSpan spanNextQuest = oldDay - Singleton<TimeFromToGoogle>.Instance.Now();
            Singleton<ItemManager>.Instance.SetCurrentWeekyQuest(false);
            // VIP 12 and above get the next quest with no wait.
            if (DecodeData.Get(GAMESTATE.VIP, 0) >= 12)
            {
                timeWaittingQuest = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(0);
                Debug.Log(ItemManager.timeCooldownQuest[Singleton<ItemManager>.Instance.GetCurrentWeekyQuest() - 1]);
                Singleton<ItemManager>.Instance.WriteTimestamp("CountDownWeekyQuest", timeWaittingQuest);
            }
            else if (spanNextQuest.TotalSeconds <= 0)
            {
                // The old countdown has run out, so a fresh cooldown starts for the new quest
                // number.
                timeWaittingQuest = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(ItemManager.timeCooldownQuest[Singleton<ItemManager>.Instance.GetCurrentWeekyQuest() - 1]);
                Debug.Log(ItemManager.timeCooldownQuest[Singleton<ItemManager>.Instance.GetCurrentWeekyQuest() - 1]);
                Singleton<ItemManager>.Instance.WriteTimestamp("CountDownWeekyQuest", timeWaittingQuest);
            }
            else
            {
                // Otherwise the leftover wait carries over into TimeWaittingQuest, and the level
                // screen's timer is refreshed.
                Debug.Log(spanNextQuest.TotalSeconds);
                timeWaittingQuest = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(spanNextQuest.TotalSeconds);
                Singleton<ItemManager>.Instance.WriteTimestamp("TimeWaittingQuest", timeWaittingQuest);
                UIChooseLevel.instance.UpdateTime();
            }

            Debug.Log("Next Quest");
        }

        // UpdateTime reloads the wait from TimeWaittingQuest. Counting then restarts, and both the
        // card and the level screen's quest indicator are redrawn.
        UpdateTime();
        isCountTime = true;
        CheckCurrentQuest();
        UIChooseLevel.instance.CheckQuestAvailable();
    }

    /// <summary>
    /// A missing timestamp defaults to now, which gives a zero wait; callers treat that as the
    /// quest being open.
    /// </summary>
    private void UpdateTime()
    {
        timeWaittingQuest = Singleton<ItemManager>.Instance.ReadTimestamp("TimeWaittingQuest", Singleton<TimeFromToGoogle>.Instance.Now());
        countWaitting = timeWaittingQuest - Singleton<TimeFromToGoogle>.Instance.Now();
    }

    /// <summary>
    /// When a run starts, saves which boosters are active as 0/1 flags in PlayerPrefs, plus the
    /// chosen ship (0 for none). AutoRecommentItem reads these back the next time the popup starts,
    /// to preselect the same items.
    /// </summary>
    public void RecordItemInGame()
    {
        if (ItemManager.powerUp == true)
        {
            PlayerPrefs.SetInt("RecordItemPowerUp", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RecordItemPowerUp", 0);
        }

        if (ItemManager.superPower == true)
        {
            PlayerPrefs.SetInt("RecordItemSuperPower", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RecordItemSuperPower", 0);
        }

        if (ItemManager.life == true)
        {
            PlayerPrefs.SetInt("RecordItemLife", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RecordItemLife", 0);
        }

        if (ItemManager.activeBoom == true)
        {
            PlayerPrefs.SetInt("RecordItemActiveBoom", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RecordItemActiveBoom", 0);
        }

        if (ItemManager.activeInvi == true)
        {
            PlayerPrefs.SetInt("RecordItemActiveInvi", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RecordItemActiveInvi", 0);
        }

        if (ItemManager.startShip != 0)
        {
            PlayerPrefs.SetInt("RecordItemStartShip", ItemManager.startShip);
        }
        else
        {
            PlayerPrefs.SetInt("RecordItemStartShip", 0);
        }
    }

    /// <summary>
    /// Reselects each recorded booster only if it could be selected now, taking stock exactly as a
    /// click would and updating its label. Only a basic bomb and a basic shield are restored: the
    /// bomb is forced to type 0, and a shield is restored only while typeActiveInvi is already 0. A
    /// recorded item that can no longer be afforded is left unselected.
    /// </summary>
    public void AutoRecommentItem()
    {
        if (PlayerPrefs.GetInt("RecordItemPowerUp", 0) != 0)
        {
            if (ItemManager.numPower > 0)
            {
                ItemManager.powerUp = true;
                imgBullet.sprite = sprSelect;
                ItemManager.numPower--;
                txtBullet.text = string.Format("x{0}", ItemManager.numPower);
                Singleton<ItemManager>.Instance.UpdateNumPower(false);
            }
        }

        if (PlayerPrefs.GetInt("RecordItemSuperPower", 0) != 0)
        {
            if (ItemManager.numSuper > 0 || ItemManager.vip > 8)
            {
                ItemManager.superPower = true;
                imgSuper.sprite = sprSelect;
                if (ItemManager.vip < 9)
                    ItemManager.numSuper--;
                Singleton<ItemManager>.Instance.UpdateNumSuper(false);
                if (ItemManager.vip > 8)
                {
                    txtSuper.text = "∞";
                }
                else
                {
                    txtSuper.text = string.Format("x{0}", ItemManager.numSuper);
                }
            }
        }

        if (PlayerPrefs.GetInt("RecordItemLife", 0) != 0)
        {
            if (ItemManager.numLife > 0 || ItemManager.vip > 9)
            {
                ItemManager.life = true;
                imgHealth.sprite = sprSelect;
                if (ItemManager.vip < 10)
                    ItemManager.numLife--;
                Singleton<ItemManager>.Instance.UpdateNumLife(false);
                if (ItemManager.vip > 9)
                {
                    txtHealth.text = "∞";
                }
                else
                {
                    txtHealth.text = string.Format("x{0}", ItemManager.numLife);
                }
            }
        }

        if (PlayerPrefs.GetInt("RecordItemActiveBoom", 0) != 0)
        {
            if (ItemManager.numBoom > 0 || ItemManager.vip > 6)
            {
                ItemManager.activeBoom = true;
                imgBomb.sprite = sprSelect;
                ItemManager.typeActiveBomb = 0;
                if (ItemManager.vip < 7)
                    ItemManager.numBoom--;
                Singleton<ItemManager>.Instance.UpdateNumBoom(false);
                if (ItemManager.vip > 6)
                {
                    txtBomb.text = "∞";
                }
                else
                {
                    txtBomb.text = string.Format("x{0}", ItemManager.numBoom);
                }
            }
        }
        if (PlayerPrefs.GetInt("RecordItemActiveInvi", 0) != 0)
        {
            if (ItemManager.typeActiveInvi == 0)
            {
                if (ItemManager.numShield >= 1 || ItemManager.vip > 7)
                {
                    ItemManager.activeInvi = true;
                    imgShield.sprite = sprSelect;
                    if (ItemManager.vip < 8)
                        ItemManager.numShield--;
                    Singleton<ItemManager>.Instance.UpdateNumShield(false);
                    if (ItemManager.vip > 7)
                    {
                        txtShield.text = "∞";
                    }
                    else
                    {
                        txtShield.text = string.Format("x{0}", ItemManager.numShield);
                    }
                }
            }
        }
        // Recorded ship k uses the count stored under NumSpaceship(k + 1) and has its own VIP
        // threshold: above 2 for ships 1 and 2, rising to above 9 for ships 7 and 8, and none for
        // ship 9. The count is decremented even when VIP alone qualified; ClickClose adds it back.
        switch (PlayerPrefs.GetInt("RecordItemStartShip", 0))
        {
            case 1:
                if (PlayerPrefs.GetInt("NumSpaceship2", 0) > 0 || ItemManager.vip > 2)
                {
                    PlayerPrefs.SetInt("NumSpaceship2", PlayerPrefs.GetInt("NumSpaceship2", 0) - 1);
                    ItemManager.startShip = 1;
                    ChangeImageSpaceship(1, true);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("NumSpaceship3", 0) > 0 || ItemManager.vip > 2)
                {
                    PlayerPrefs.SetInt("NumSpaceship3", PlayerPrefs.GetInt("NumSpaceship3", 0) - 1);
                    ItemManager.startShip = 2;
                    ChangeImageSpaceship(2, true);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("NumSpaceship4", 0) > 0 || ItemManager.vip > 5)
                {
                    PlayerPrefs.SetInt("NumSpaceship4", PlayerPrefs.GetInt("NumSpaceship4", 0) - 1);
                    ItemManager.startShip = 3;
                    ChangeImageSpaceship(3, true);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("NumSpaceship5", 0) > 0 || ItemManager.vip > 6)
                {
                    PlayerPrefs.SetInt("NumSpaceship5", PlayerPrefs.GetInt("NumSpaceship5", 0) - 1);
                    ItemManager.startShip = 4;
                    ChangeImageSpaceship(4, true);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("NumSpaceship6", 0) > 0 || ItemManager.vip > 7)
                {
                    PlayerPrefs.SetInt("NumSpaceship6", PlayerPrefs.GetInt("NumSpaceship6", 0) - 1);
                    ItemManager.startShip = 5;
                    ChangeImageSpaceship(5, true);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("NumSpaceship7", 0) > 0 || ItemManager.vip > 8)
                {
                    PlayerPrefs.SetInt("NumSpaceship7", PlayerPrefs.GetInt("NumSpaceship7", 0) - 1);
                    ItemManager.startShip = 6;
                    ChangeImageSpaceship(6, true);
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("NumSpaceship8", 0) > 0 || ItemManager.vip > 9)
                {
                    PlayerPrefs.SetInt("NumSpaceship8", PlayerPrefs.GetInt("NumSpaceship8", 0) - 1);
                    ItemManager.startShip = 7;
                    ChangeImageSpaceship(7, true);
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("NumSpaceship9", 0) > 0 || ItemManager.vip > 9)
                {
                    PlayerPrefs.SetInt("NumSpaceship9", PlayerPrefs.GetInt("NumSpaceship9", 0) - 1);
                    ItemManager.startShip = 8;
                    ChangeImageSpaceship(8, true);
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("NumSpaceship10", 0) > 0)
                {
                    PlayerPrefs.SetInt("NumSpaceship10", PlayerPrefs.GetInt("NumSpaceship10", 0) - 1);
                    ItemManager.startShip = 9;
                    ChangeImageSpaceship(9, true);
                }
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// Handles a choice in the bomb-type panel: 0 is basic and 1 is thunder, which is ignored
    /// unless owned. Buying costs costBomb × (index + 1), e.g. 4000 × 2 = 8000 for thunder at
    /// difficulty 0.
    /// </summary>
    public void SelectUniqueBomb(int index)
    {
        if (index == 1 && DecodeData.Get(GAMESTATE.ITEM_BOMB_THUNDER, 0) == 0)
        {
            return;
        }

        var finalCost = costBomb * (index + 1);
        // If any bomb is already active, this call only deselects it and returns what the active
        // type took: 2 for thunder, and 1 for basic unless VIP 7 and above got it free.
        if (ItemManager.activeBoom == true)
        {
            ItemManager.activeBoom = false;
            imgBomb.sprite = sprUnSelect;
            if (ItemManager.typeActiveBomb != 0 || ItemManager.vip <= 6)
            {
                ItemManager.numBoom += ItemManager.typeActiveBomb + 1;
            }
        }
        else
        {
            // Basic takes one unit, or none above VIP 6. Thunder always takes two and has no VIP
            // bypass. Too little stock falls through to the buy dialog, which on success selects
            // the bomb without touching stock. The panel closes on selection but stays open after
            // a deselect.
            if (index == 0 && (ItemManager.numBoom > 0 || ItemManager.vip > 6))
            {
                ItemManager.activeBoom = true;
                imgBomb.sprite = sprSelect;
                iconBomb.sprite = sprBomb[index];
                ItemManager.typeActiveBomb = index;

                if (ItemManager.vip <= 6)
                {
                    ItemManager.numBoom--;
                }

                panelUniqueItemBomb.SetActive(false);
            }
            else if (index == 1 && ItemManager.numBoom >= 2)
            {
                ItemManager.activeBoom = true;
                imgBomb.sprite = sprSelect;
                iconBomb.sprite = sprBomb[index];
                ItemManager.typeActiveBomb = index;
                ItemManager.numBoom -= 2;
                panelUniqueItemBomb.SetActive(false);
            }
            else
            {
                SingletonPopup<UIDialogBuyItem>.Instance.Show(3, finalCost,
                    delegate
                    {
                        if (Singleton<GoldInapp>.Instance.CheckGold(finalCost))
                        {
                            Singleton<AnalysticManager>.Instance.CustomItem("Bomb", string.Empty);
                            Singleton<GoldInapp>.Instance.UpdateGold(-finalCost, SpendGold.ItemInGame);
                            imgBomb.sprite = sprSelect;
                            iconBomb.sprite = sprBomb[index];
                            ItemManager.activeBoom = true;
                            ItemManager.typeActiveBomb = index;
                            panelUniqueItemBomb.SetActive(false);
                        }
                        else
                        {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(finalCost);
                        }
                    }, null, index, 0);
            }

        }

        // The label follows the same rule as in ClickBomb: ∞ only for a basic bomb above VIP 6.
        Singleton<ItemManager>.Instance.UpdateNumBoom(false);
        string sym = "∞";
        if (ItemManager.vip > 6)
        {
            if (ItemManager.typeActiveBomb == 0)
            {
                txtBomb.text = sym;
                txtBomb.fontSize = 40;
            }
            else
            {
                txtBomb.fontSize = 25;
                txtBomb.text = "X" + ItemManager.numBoom;
            }
        }
        else
        {
            txtBomb.text = "X" + ItemManager.numBoom;
        }
    }

    /// <summary>
    /// Handles a choice in the shield-type panel: 0 is basic, 1 is ice and 2 is fire; ice and fire
    /// are ignored unless owned. Type t takes t + 1 units (basic is free above VIP 7) or costs
    /// costShield × (t + 1) in gold, e.g. 3000 × 3 = 9000 for fire at difficulty 0. There is no
    /// deselect branch, because ClickShield clears any active shield before opening the panel.
    /// </summary>
    public void SelectUniqueShield(int index)
    {
        if (index == 1 && DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE, 0) == 0)
        {
            return;
        }


        if (index == 2 && DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE, 0) == 0)
        {
            return;
        }

        var finalCost = costShield * (index + 1);
        if (index == 0 && (ItemManager.vip > 7 || ItemManager.numShield > 0))
        {
            ItemManager.activeInvi = true;
            imgShield.sprite = sprSelect;
            iconShield.sprite = sprShield[index];
            ItemManager.typeActiveInvi = index;
            if (ItemManager.vip <= 7)
                ItemManager.numShield--;
            panelUniqueItemShield.SetActive(false);
        }
        else if (index == 1 && ItemManager.numShield >= 2)
        {
            ItemManager.activeInvi = true;
            imgShield.sprite = sprSelect;
            iconShield.sprite = sprShield[index];
            ItemManager.typeActiveInvi = index;
            ItemManager.numShield -= 2;
            panelUniqueItemShield.SetActive(false);
            MGDebug.Log(DevId.Quarelix, "ItemManager.numShield:" + ItemManager.numShield);
        }
        else if (index == 2 && ItemManager.numShield >= 3)
        {
            ItemManager.activeInvi = true;
            imgShield.sprite = sprSelect;
            iconShield.sprite = sprShield[index];
            ItemManager.typeActiveInvi = index;
            ItemManager.numShield -= 3;
            panelUniqueItemShield.SetActive(false);
        }
        else
        {
            SingletonPopup<UIDialogBuyItem>.Instance.Show(4, finalCost, delegate
            {
                if (Singleton<GoldInapp>.Instance.CheckGold(finalCost))
                {
                    Singleton<AnalysticManager>.Instance.CustomItem("Shield", string.Empty);
                    Singleton<GoldInapp>.Instance.UpdateGold(-finalCost, SpendGold.ItemInGame);
                    imgShield.sprite = sprSelect;
                    iconShield.sprite = sprShield[index];
                    ItemManager.activeInvi = true;
                    ItemManager.typeActiveInvi = index;
                    panelUniqueItemShield.SetActive(false);
                }
                else
                {
                    SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(finalCost);
                }
            }, null, 0, index);
        }

        Singleton<ItemManager>.Instance.UpdateNumShield(false);

        string sym = "∞";
        if (ItemManager.vip > 7)
        {
            if (ItemManager.typeActiveInvi == 0)
            {
                txtShield.text = sym;
                txtShield.fontSize = 40;
            }
            else
            {
                txtShield.fontSize = 25;
                txtShield.text = "X" + ItemManager.numShield;
            }
        }
        else
        {
            txtShield.text = "X" + ItemManager.numShield;
        }
    }
}
