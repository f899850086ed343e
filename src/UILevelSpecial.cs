/*
 * Drives the popup shown before a special mission, which has a ship quest and a skin quest per
 * level. Show(int) stores the level, sets the ship images and the reward display, and raises
 * disableShip when the required ship is missing. Start then wires the buttons, caches their images
 * and jumps to the skin quest if the ship quest is already passed. Booster taps toggle selection
 * flags and stock counts kept as statics on ItemManager, falling back to a gold purchase through
 * UIDialogBuyItem, and VIP levels make some boosters free. Closing hands selected boosters back,
 * while the start button saves the mission flags and loads a scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using TordeFen;
using Localization;

public class UILevelSpecial : SingletonPopup<UILevelSpecial>
{
    /// <summary>
    /// Ship quest reward labels for levels 1 to 10, read at index level-1 while the quest is
    /// unpassed; level 3 reads index 2 and shows "4,000".
    /// </summary>
    string[] rewardList = new string[] { "2,000", "3,000", "4,000", "x1", "x1", "x2", "x2", "x1", "x3", "x2"};
    /// <summary>
    /// Read instead once the ship quest is passed; level 3 passed shows "270".
    /// </summary>
    string[] rewardListPassed = new string[] { "150", "210", "270", "330", "390", "450", "510", "540", "570", "600" };
    /// <summary>
    /// Skin quest counterparts of the two arrays above, read by CheckRewardSkinLevel with the same
    /// level-1 index and the skin pass state.
    /// </summary>
    string[] rewardListSkin = new string[] { "3,000", "4,000", "x1", "x1", "x2", "x2", "x1", "x3", "x2", "x3" };
    string[] rewardListSkinPassed = new string[] { "220", "310", "400", "490", "580", "670", "760", "810", "850", "900" };

    /// <summary>
    /// Indexed by the RecommentItem enum cast to int; ClickShield turns off the shield entry's
    /// animator once the shield is tapped.
    /// </summary>
    [Header("List Animator ")]
    public List<Animator> animatorItem = new List<Animator>();

    /// <summary>
    /// Bomb variant panel: ClickBomb toggles it once the thunder bomb is unlocked, and
    /// SelectUniqueBomb closes it after a choice.
    /// </summary>
    public GameObject panelUniqueItem;
    public Image iconBomb;
    /// <summary>
    /// Indexed by bomb variant, where 0 is the normal bomb and 1 the variant gated by
    /// ITEM_BOMB_THUNDER; the chosen one is drawn on iconBomb.
    /// </summary>
    public Sprite[] sprBomb;
    public GameObject panelUniqueItemShield;
    public Image iconShield;
    /// <summary>
    /// Indexed by shield variant 0 to 2; SelectUniqueShield gates 1 on ITEM_SHIELD_ICE and 2 on
    /// ITEM_SHIELD_FIRE.
    /// </summary>
    public Sprite[] sprShield;
    /// <summary>
    /// Element 0 matches the ice shield and element 1 the fire shield; Start blackens a locked one
    /// and shows its notice object.
    /// </summary>
    public Image[] imgShieldItem;
    public GameObject[] shieldItemNoti;

    public Button btnStart;
    public Button btnBullet;
    public Button btnSuper;
    public Button btnHealth;
    public Button btnBomb;
    public Button btnShield;
    public Text txtBullet;
    public Text txtSuper;
    public Text txtHealth;
    public Text txtBomb;
    public Text txtShield;

    /// <summary>
    /// Taken from the booster buttons in Start and swapped between sprSelect and sprUnSelect to
    /// show whether each booster is selected.
    /// </summary>
    Image imgBullet;
    Image imgSuper;
    Image imgHealth;
    Image imgBomb;
    Image imgShield;

    public Text txtTitle;
    public Button btnClose;
    public Sprite sprSelect;
    public Sprite sprUnSelect;
    /// <summary>
    /// Its active state gates the start button: while it is shown, ClickStart offers the Upgrade
    /// scene instead of starting the mission.
    /// </summary>
    public GameObject disableShip;
    public Image imgShip;
    public Image imgRequireShip;
    public Sprite[] sprShip;

    /// <summary>
    /// Switch between the ship quest panel and the skin quest panel; the switch handlers keep only
    /// one of the two buttons visible.
    /// </summary>
    public Button btnNextQuest;
    public Button btnBackQuest;
    public GameObject shipQuest;
    public GameObject skinQuest;

    /// <summary>
    /// Up to three skins that CheckSkinShip shows for the level; slots the level does not use have
    /// their require object hidden.
    /// </summary>
    [Header("Require Skin")]
    public Image imgSkin1;
    public Image imgSkin2;
    public Image imgSkin3;
    public GameObject objRequireSkin1;
    public GameObject objRequireSkin2;
    public GameObject objRequireSkin3;
    public Sprite[] sprSkinShip;

    /// <summary>
    /// Icon and label for the ship quest reward, filled by CheckRewardLevel.
    /// </summary>
    [Header("Reward Ship")]
    public Image iconItem;
    public Text txtItem;
    public Sprite sprGold;
    public Sprite sprCrystal;
    public Sprite sprNormalChest;
    public Sprite sprEpicChest;

    /// <summary>
    /// Icon and label for the skin quest reward, filled by CheckRewardSkinLevel.
    /// </summary>
    [Header("Reward Skin")]
    public Image iconItemSkin;
    public Text txtItemSkin;

    /// <summary>
    /// Gold prices offered in the buy dialog when a booster has no stock. Bomb and shield variants
    /// multiply their price by variant index plus one, so the third shield costs 3000 × 3 = 9000.
    /// </summary>
    int costBullet = 1000;//1e3
    int costSuper = 2000;
    int costHealth = 5000;
    int costBomb = 4000;//4000
    int costShield = 3000;//3000
    /// <summary>
    /// Set by Show(int) and read by every handler; values 1 to 10 match the ten-entry reward arrays
    /// and the level-1 index into sprShip.
    /// </summary>
    int currentLevel;

    #region MONOBEHAVIOUR
    /// <summary>
    /// Reads currentLevel for the title, the quest switch and the skin sprites, so Show(int) has to
    /// set it before the popup's first frame.
    /// </summary>
    void Start()
    {
        btnClose.onClick.AddListener(() => { ClickClose(); });
        btnBullet.onClick.AddListener(() => { ClickBullet(); });
        btnSuper.onClick.AddListener(() => { ClickSuper(); });
        btnHealth.onClick.AddListener(() => { ClickHealth(); });
        btnBomb.onClick.AddListener(() => { ClickBomb(); });
        btnShield.onClick.AddListener(() => { ClickShield(); });
        btnStart.onClick.AddListener(() => { ClickStart(); });
        btnNextQuest.onClick.AddListener(() => { ClickNextQuest(); });
        btnBackQuest.onClick.AddListener(() => { ClickBackQuest(); });

        imgBullet = btnBullet.GetComponent<Image>();
        imgSuper = btnSuper.GetComponent<Image>();
        imgHealth = btnHealth.GetComponent<Image>();
        imgBomb = btnBomb.GetComponent<Image>();
        imgShield = btnShield.GetComponent<Image>();

        // Title is the localized mission text fetched with the "S" argument plus the level number;
        // the quest switch handlers rewrite it with "SS" or "S".
        txtTitle.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_mission, "S") + currentLevel.ToString();

        // A passed ship quest, value 1, opens the popup straight on the skin quest, which also
        // plays the click sound and sets the skin title.
        if (Singleton<ItemManager>.Instance.GetPassLevelSpecial(currentLevel) == 1)
        {
            ClickNextQuest();
        }
        // Cleared on every open; ClickStart sets it again only when the skin panel is showing at
        // start.
        ItemManager.isSpecialSkin = false;
        CheckSkinShip();
        UpdateValueItem();

        // A shield variant not owned, value 0, is drawn black with its notice shown;
        // SelectUniqueShield refuses that variant.
        if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE) == 0)
        {
            imgShieldItem[0].color = Color.black;
            shieldItemNoti[0].SetActive(true);
        }

        if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE) == 0)
        {
            imgShieldItem[1].color = Color.black;
            shieldItemNoti[1].SetActive(true);
        }
        
    }

    void CheckSkinShip()
    {
        // Maps the level to sprites in sprSkinShip. Level 1 fills all three slots, levels 2 to 9
        // fill two, and level 10 fills one, hiding the require objects of unused slots. A level
        // outside 1 to 10 leaves the skin sprites unchanged.
        switch (currentLevel)
        {
            case 1:
                imgSkin1.sprite = sprSkinShip[0];
                imgSkin2.sprite = sprSkinShip[1];
                imgSkin3.sprite = sprSkinShip[2];
                break;
            case 2:
                imgSkin1.sprite = sprSkinShip[3];
                imgSkin2.sprite = sprSkinShip[4];
                objRequireSkin3.SetActive(false);
                break;
            case 3:
                imgSkin1.sprite = sprSkinShip[6];
                imgSkin2.sprite = sprSkinShip[7];
                objRequireSkin3.SetActive(false);
                break;
            case 4:
                imgSkin1.sprite = sprSkinShip[9];
                imgSkin2.sprite = sprSkinShip[10];
                objRequireSkin3.SetActive(false);
                break;
            case 5:
                imgSkin1.sprite = sprSkinShip[11];
                imgSkin2.sprite = sprSkinShip[12];
                objRequireSkin3.SetActive(false);
                break;
            case 6:
                imgSkin1.sprite = sprSkinShip[13];
                imgSkin2.sprite = sprSkinShip[14];
                objRequireSkin3.SetActive(false);
                break;
            case 7:
                imgSkin1.sprite = sprSkinShip[15];
                imgSkin2.sprite = sprSkinShip[16];
                objRequireSkin3.SetActive(false);
                break;
            case 8:
                imgSkin1.sprite = sprSkinShip[17];
                imgSkin2.sprite = sprSkinShip[18];
                objRequireSkin3.SetActive(false);
                break;
            case 9:
                imgSkin1.sprite = sprSkinShip[19];
                imgSkin2.sprite = sprSkinShip[20];
                objRequireSkin3.SetActive(false);
                break;
            case 10:
                imgSkin1.sprite = sprSkinShip[21];
                objRequireSkin2.SetActive(false);
                objRequireSkin3.SetActive(false);
                break;
        }

        imgSkin1.SetNativeSize();
        imgSkin2.SetNativeSize();
        imgSkin3.SetNativeSize();

        // Repeats the ship sprite that Show(int) set, at index level-1, so level 4 uses
        // sprShip[3].
        imgShip.sprite = sprShip[(currentLevel - 1)];
        imgShip.SetNativeSize();
    }

    void ClickNextQuest()
    {
        // Shows the skin quest panel and picks which skin of this level counts as active.
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        skinQuest.SetActive(true);
        shipQuest.SetActive(false);
        btnBackQuest.gameObject.SetActive(true);
        btnNextQuest.gameObject.SetActive(false);
        txtTitle.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_mission, "SS") + currentLevel.ToString();
        CheckRewardSkinLevel(currentLevel);
        // Skins are checked from 3 down to 1, so the highest owned one wins: with skins 1 and 2
        // owned, i = 2 is saved under "SkinActive" plus the level, ItemManager is refreshed and
        // disableShip is hidden. With no skin owned the loop ends with disableShip shown, which
        // blocks ClickStart.
        for (int i = 3; i >= 1; i--)
        {
            if (DecodeData.Get(GAMESTATE.SKIN + currentLevel + i) == 0)
            {
                disableShip.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("SkinActive" + currentLevel, i);
                Singleton<ItemManager>.Instance.UpdateData();
                disableShip.SetActive(false);
                return;
            }
        }
    }

    void ClickBackQuest()
    {
        // Goes back to the ship quest, hides disableShip, then shows it again if the ship for this
        // level reads 0, the same ownership test Show(int) makes.
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        skinQuest.SetActive(false);
        shipQuest.SetActive(true);
        btnBackQuest.gameObject.SetActive(false);
        btnNextQuest.gameObject.SetActive(true);
        disableShip.SetActive(false);
        if (currentLevel == 9)
        {
            if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(9)) == 0)
            {
                disableShip.SetActive(true);
            }
        }
        else
        {
            if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(currentLevel)) == 0)
            {
                disableShip.SetActive(true);
            }
        }
        txtTitle.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_mission, "S") + currentLevel.ToString();
    }

    void UpdateValueItem()
    {
        // Fills the stock labels, showing ∞ where VIP makes a booster free: bomb above 6, shield
        // above 7, super above 8 and health above 9. The bullet never gets ∞. At VIP 8, for
        // example, bomb and shield show ∞ while super and health show their counts.
        string infinity = "∞";

        if (ItemManager.vip > 6)
        {
            txtBomb.text = infinity;
            txtBomb.fontSize = 40;
        }
        else
        {
            txtBomb.fontSize = 25;
            txtBomb.text = "X" + ItemManager.numBoom;
        }
        if (ItemManager.vip > 7)
        {
            txtShield.text = infinity; 
            txtShield.fontSize = 40;
        }
        else
        {
            txtShield.fontSize = 25;
            txtShield.text = "X" + ItemManager.numShield;
        }
        if (ItemManager.vip > 8)
        {
            txtSuper.text = infinity;
            txtSuper.fontSize = 60;
            txtSuper.resizeTextMaxSize = 60;
        }
        else
            txtSuper.text = "X" + ItemManager.numSuper;
        if (ItemManager.vip > 9)
        {
            txtHealth.text = infinity;
            txtHealth.fontSize = 60;
            txtHealth.resizeTextMaxSize = 60;
        }
        else
        {
            txtHealth.text = "X" + ItemManager.numLife;
        }
        txtBullet.text = "X" + ItemManager.numPower;
    }

    public void Show(int level)
    {
        // Stores the level, sets both ship images to sprShip[level-1], checks ship ownership,
        // fills the ship reward, then calls the base popup Show with null. The level has to be 1
        // to 10 or the ten-entry reward arrays are indexed out of range.
        currentLevel = level;
        imgShip.sprite = sprShip[level - 1];
        imgShip.SetNativeSize();
        imgRequireShip.sprite = sprShip[level - 1];
        imgRequireShip.SetNativeSize();

        // A value of 0 under the ship's prefs key means the ship is not owned, which raises
        // disableShip.
        if (level == 9)
        {
            if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(9)) == 0)
            {
                disableShip.SetActive(true);
            }
        }
        else
        {
            if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(currentLevel)) == 0)
            {
                disableShip.SetActive(true);
            }
        }

        CheckRewardLevel(level);
        Show(null);
    }

    /// <summary>
    /// An unpassed level shows its first-clear reward, and a passed level always shows gold from
    /// rewardListPassed.
    /// </summary>
    void CheckRewardLevel(int level)
    {
        // An unpassed level picks its icon by level number. Level 4 unpassed, for example, shows
        // the normal chest with rewardList[3], "x1".
        if (Singleton<ItemManager>.Instance.GetPassLevelSpecial(level) == 0)
        {
            switch (level)
            {
                case 1:
                    iconItem.sprite = sprGold;
                    break;
                case 2:
                    iconItem.sprite = sprGold;
                    break;
                case 3:
                    iconItem.sprite = sprGold;
                    break;
                case 4:
                    iconItem.sprite = sprNormalChest;
                    break;
                case 5:
                    iconItem.sprite = sprCrystal;
                    break;
                case 6:
                    iconItem.sprite = sprNormalChest;
                    break;
                case 7:
                    iconItem.sprite = sprCrystal;
                    break;
                case 8:
                    iconItem.sprite = sprEpicChest;
                    break;
                case 9:
                    iconItem.sprite = sprCrystal;
                    break;
                case 10:
                    iconItem.sprite = sprEpicChest;
                    break;
            }
        }
        else
        {
            iconItem.sprite = sprGold;
        }
        iconItem.SetNativeSize();
        if (Singleton<ItemManager>.Instance.GetPassLevelSpecial(level) == 0)
        {
            txtItem.text = rewardList[level - 1];
        }
        else
        {
            txtItem.text = rewardListPassed[level - 1];
        }
    }

    void CheckRewardSkinLevel(int level)
    {
        // Same scheme as CheckRewardLevel, but using GetPassSkinSpecial and the skin arrays. Level
        // 3 unpassed shows the normal chest and "x1", and level 3 passed shows gold and "400".
        Debug.Log("A");
        if (Singleton<ItemManager>.Instance.GetPassSkinSpecial(level) == 0)
        {
            switch (level)
            {
                case 1:
                    iconItemSkin.sprite = sprGold;
                    break;
                case 2:
                    iconItemSkin.sprite = sprGold;
                    break;
                case 3:
                    iconItemSkin.sprite = sprNormalChest;
                    break;
                case 4:
                    iconItemSkin.sprite = sprCrystal;
                    break;
                case 5:
                    iconItemSkin.sprite = sprNormalChest;
                    break;
                case 6:
                    iconItemSkin.sprite = sprCrystal;
                    break;
                case 7:
                    iconItemSkin.sprite = sprEpicChest;
                    break;
                case 8:
                    iconItemSkin.sprite = sprCrystal;
                    break;
                case 9:
                    iconItemSkin.sprite = sprEpicChest;
                    break;
                case 10:
                    iconItemSkin.sprite = sprEpicChest;
                    break;
            }
        }
        else
        {
            iconItemSkin.sprite = sprGold;
        }
        iconItemSkin.SetNativeSize();
        if (Singleton<ItemManager>.Instance.GetPassSkinSpecial(level) == 0)
        {
            txtItemSkin.text = rewardListSkin[level - 1];
        }
        else
        {
            txtItemSkin.text = rewardListSkinPassed[level - 1];
        }
    }

    void ClickClose()
    {
        // Deselects every booster and restores stock before leaving. While UIGameplay.instance
        // exists, the popup hides and then Home loads; otherwise the refunds run at once and the
        // popup only hides.
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (UIGameplay.instance != null)
        {
            // Refunds run inside the hide callback, just before the Home scene loads, so every
            // selected booster goes back to stock instead of being lost. Each refund is what its
            // selection took, so a booster that VIP made free gives nothing back.
            Hide(() =>
            {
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
                    // The bullet is never free under VIP, so its refund has no VIP check.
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
                    // A bomb of type 1 gives back 2, and a type 0 bomb gives back 1 unless VIP is
                    // above 6.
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

                Singleton<WaitScene>.Instance.LoadScene("Home");
            });
        }
        else
        {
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
                if (ItemManager.typeActiveBomb != 0 || ItemManager.vip <= 6)
                    ItemManager.numBoom += ItemManager.typeActiveBomb + 1;
                Singleton<ItemManager>.Instance.UpdateNumBoom(false);
            }
            // Every booster picked in this popup is handed back, as on the path above, so that
            // closing without starting costs nothing.
            if (ItemManager.activeInvi == true)
            {
                ItemManager.activeInvi = false;
                if (ItemManager.typeActiveInvi != 0 || ItemManager.vip <= 7)
                    ItemManager.numShield += ItemManager.typeActiveInvi + 1;
                Singleton<ItemManager>.Instance.UpdateNumShield(false);
            }
            Hide();
        }
    }

    void ClickBullet()
    {
        // Works as a three-way toggle. Deselecting returns one to stock, selecting takes one, and
        // with none left the buy dialog selects the bullet for costBullet gold without touching
        // stock. The saved count and the label are refreshed after every tap.
        imgBullet.sprite = sprUnSelect;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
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
            UIDialogBuyItem.Instance.Show(0, costBullet, () =>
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
                    UIDialogBuyItem.Instance.CallShowGoldEnough(costBullet);
                }
            });
        }
        Singleton<ItemManager>.Instance.UpdateNumPower(false);
        txtBullet.text = string.Format("x{0}", ItemManager.numPower);
    }

    void ClickSuper()
    {
        // Follows the pattern of ClickBullet, but VIP above 8 may select even at zero stock, and
        // the label then stays ∞.
        imgSuper.sprite = sprUnSelect;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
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
            // A VIP above 8 selects the super booster without using any stock, and deselecting
            // it returns none.
            if (ItemManager.vip < 9)
                ItemManager.numSuper--;
        }
        else
        {
            UIDialogBuyItem.Instance.Show(1, costSuper, () =>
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
                    UIDialogBuyItem.Instance.CallShowGoldEnough(costSuper);
                }
            });
        }
        Singleton<ItemManager>.Instance.UpdateNumSuper(false);
        if (ItemManager.vip > 8)
        {
            txtSuper.text = "∞";
        }
        else
            txtSuper.text = string.Format("x{0}", ItemManager.numSuper);
    }

    void ClickHealth()
    {
        // Health uses the same pattern with the VIP limit at 10. A VIP 10 player selects and
        // deselects without changing numLife, and the label stays ∞.
        imgHealth.sprite = sprUnSelect;
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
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
            if(ItemManager.vip < 10)
            ItemManager.numLife--;
        }
        else
        {
            UIDialogBuyItem.Instance.Show(2, costHealth, () =>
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
                    UIDialogBuyItem.Instance.CallShowGoldEnough(costHealth);
                }
            });
        }
        Singleton<ItemManager>.Instance.UpdateNumLife(false);
        if (ItemManager.vip > 9)
        {
            txtHealth.text = "∞";
        }
        else
            txtHealth.text = string.Format("x{0}", ItemManager.numLife);
    }

    void ClickBomb()
    {
        imgBomb.sprite = sprUnSelect;

        // Once the thunder bomb is unlocked, a tap only deselects the current bomb, refunding it,
        // and toggles the variant panel where SelectUniqueBomb does the choosing.
        if (DecodeData.Get(GAMESTATE.ITEM_BOMB_THUNDER) == 1)
        {
            if (ItemManager.activeBoom == true)
            {
                ItemManager.activeBoom = false;
                imgBomb.sprite = sprUnSelect;
                // A type 0 bomb is refunded only at VIP 6 or lower, with VIP read from saved data
                // here; other types give back type+1, so type 1 returns 2.
                if (ItemManager.typeActiveBomb == 0)
                {
                    if (DecodeData.Get(GAMESTATE.VIP) <= 6)
                    {
                        ItemManager.numBoom += (ItemManager.typeActiveBomb + 1);
                    }
                }
                else
                {
                    ItemManager.numBoom += (ItemManager.typeActiveBomb + 1);
                }
            }
            Singleton<ItemManager>.Instance.UpdateNumBoom(false);
            if (!panelUniqueItem.activeInHierarchy)
                panelUniqueItem.SetActive(true);
            else
                panelUniqueItem.SetActive(false);
        }
        else
        {
            // Without the thunder bomb, the tap is a plain toggle of the type 0 bomb, which takes
            // no stock above VIP 6.
            if (ItemManager.activeBoom == true)
            {
                ItemManager.activeBoom = false;
                imgBomb.sprite = sprUnSelect;
                if (DecodeData.Get(GAMESTATE.VIP) <= 6)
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
                UIDialogBuyItem.Instance.Show(3, costBomb, () =>
                {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costBomb) == true)
                    {
                        Singleton<AnalysticManager>.Instance.CustomItem("Bomb", string.Empty);
                        Singleton<GoldInapp>.Instance.UpdateGold(-costBomb, SpendGold.ItemInGame);
                        imgBomb.sprite = sprSelect;
                        ItemManager.activeBoom = true;
                        ItemManager.typeActiveBomb = 0;
                    }
                    else
                    {
                        UIDialogBuyItem.Instance.CallShowGoldEnough(costBomb);
                    }
                });
            }
        }
        string infinity = "∞";
        // Above VIP 6 the label shows ∞ only while type 0 is the current type; after a thunder
        // selection it shows the real count.
        if (ItemManager.vip > 6)
        {
            if (ItemManager.typeActiveBomb == 0)
            {
                txtBomb.text = infinity;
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
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);        
    }

    void ClickShield()
    {
        // Closes the bomb panel so that only one variant panel is open, and stops the shield's
        // recommend animation. At the end of the method, "IsUsed" plus the enum name records that
        // the shield was tapped.
        panelUniqueItem.SetActive(false);
        RecommentItem recommentItem = RecommentItem.ItemShield;
        animatorItem[(int)recommentItem].enabled = false;
        imgShield.sprite = sprUnSelect;

        // If either the ice or the fire shield is owned, the tap deselects with a refund and
        // toggles the shield variant panel, where SelectUniqueShield picks the variant.
        if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE) == 1 || DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE) == 1)
        {
            if (ItemManager.activeInvi == true)
            {
                ItemManager.activeInvi = false;
                imgShield.sprite = sprUnSelect;
                // A type 0 shield is refunded only at VIP 7 or lower; other types give back
                // type+1, so the fire shield returns 3.
                if (ItemManager.typeActiveInvi == 0)
                {
                    if (DecodeData.Get(GAMESTATE.VIP) <= 7)
                    {
                        ItemManager.numShield += (ItemManager.typeActiveInvi + 1);
                    }
                }
                else
                {
                    ItemManager.numShield += (ItemManager.typeActiveInvi + 1);
                }
            }
            if (!panelUniqueItemShield.activeInHierarchy)
                panelUniqueItemShield.SetActive(true);
            else
                panelUniqueItemShield.SetActive(false);
        }
        else
        {
            // Plain toggle of shield type 0. The test vip < 8 here is the same limit as vip <= 7
            // elsewhere.
            if (ItemManager.activeInvi == true)
            {
                ItemManager.activeInvi = false;
                imgShield.sprite = sprUnSelect;
                if (ItemManager.vip < 8)
                    ItemManager.numShield++;
            }
            else if (ItemManager.numShield > 0 || ItemManager.vip > 7)
            {
                ItemManager.activeInvi = true;
                ItemManager.typeActiveInvi = 0;
                imgShield.sprite = sprSelect;
                if(ItemManager.vip < 8)
                    ItemManager.numShield--;
            }
            else
            {
                UIDialogBuyItem.Instance.Show(4, costShield, () =>
                {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costShield) == true)
                    {
                        Singleton<AnalysticManager>.Instance.CustomItem("Shield", string.Empty);
                        Singleton<GoldInapp>.Instance.UpdateGold(-costShield, SpendGold.ItemInGame);
                        ItemManager.activeInvi = true;
                        ItemManager.typeActiveInvi = 0;
                        imgShield.sprite = sprSelect;
                    }
                    else
                    {
                        UIDialogBuyItem.Instance.CallShowGoldEnough(costShield);
                    }
                });
            }
            Singleton<ItemManager>.Instance.UpdateNumShield(false);
        }
        string infinity = "∞";
        // Above VIP 7 the label shows ∞ only while type 0 is the current shield type.
        if (ItemManager.vip > 7)
        {
            if (ItemManager.typeActiveInvi == 0)
            {
                txtShield.text = infinity;
                txtShield.fontSize = 40;
            }
            else
            {
                txtShield.fontSize = 25;
                txtShield.text = "X" + ItemManager.numShield;
            }
        }
        else
            txtShield.text = "X" + ItemManager.numShield;

        PlayerPrefs.SetInt("IsUsed" + recommentItem.ToString(), 1);
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
    }

    void ClickStart()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // A hidden disableShip means the required ship or skin is owned, so the mission flags and
        // level are stored and Loading opens after the hide. Otherwise a confirm dialog, on
        // acceptance, records the level in shipRecommend and opens Upgrade.
        if (!disableShip.activeInHierarchy)
        {
            ItemManager.isSpecialMode = true;
            ItemManager.levelSpecial = currentLevel;
            // The quest panel that is visible decides whether the run counts as the skin quest.
            if (skinQuest.activeInHierarchy)
            {
                ItemManager.isSpecialSkin = true;
            }

            Hide(() =>
            {
                GameManager.relifeInlevel = false;
                Singleton<WaitScene>.Instance.LoadScene("Loading");
            });
        }
        else
        {
            DialogConfirm.Instance.Show(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_must_have_ship), () =>
            {
                ItemManager.shipRecommend = currentLevel;

                Hide(() =>
                {
                    Singleton<WaitScene>.Instance.LoadScene("Upgrade");
                });
            }, null);
        }

    }

    /*************** Click Item Unique     *************/

    //Item Bomb
    public void SelectUniqueBomb(int index)
    {
        // Index 0 is the normal bomb and 1 the variant that needs ITEM_BOMB_THUNDER; a locked
        // variant returns with nothing changed.
        if (index == 1)
        {
            if(DecodeData.Get(GAMESTATE.ITEM_BOMB_THUNDER) == 0)
            {
                return;
            }
        }
        
        // Gold price scales with the variant: index 0 costs 4000, and index 1 costs 4000 × 2 =
        // 8000.
        int finalCost = costBomb * (index + 1);
        if (ItemManager.activeBoom == true)
        {
            ItemManager.activeBoom = false;
            imgBomb.sprite = sprUnSelect;
            if (ItemManager.typeActiveBomb != 0 || ItemManager.vip <= 6)
            {
                // Deselecting returns what the active type took, whichever variant is tapped.
                ItemManager.numBoom += (ItemManager.typeActiveBomb + 1);
            }
        }
        else if((index == 0 && (ItemManager.numBoom > 0 || ItemManager.vip > 6)) || (index == 1 && ItemManager.numBoom >= 2))
        {
            // Reached when no bomb is selected and stock covers the variant: index 0 needs one
            // bomb or VIP above 6, and index 1 needs two. Index 1 always takes 2 from stock, while
            // index 0 takes 1 unless VIP makes it free.
            ItemManager.activeBoom = true;
            imgBomb.sprite = sprSelect;
            iconBomb.sprite = sprBomb[index];
            ItemManager.typeActiveBomb = index;
            if (index == 1 || ItemManager.vip <= 6)
                ItemManager.numBoom -= (index + 1);
            panelUniqueItem.SetActive(false);
        }
        else
        {
            // Otherwise the buy dialog opens with the variant index as an extra argument, and a
            // successful purchase selects the variant with no stock change.
            UIDialogBuyItem.Instance.Show(3, finalCost, () =>
            {
                if (Singleton<GoldInapp>.Instance.CheckGold(finalCost) == true)
                {
                    Singleton<AnalysticManager>.Instance.CustomItem("Bomb", string.Empty);
                    Singleton<GoldInapp>.Instance.UpdateGold(-finalCost, SpendGold.ItemInGame);
                    imgBomb.sprite = sprSelect;
                    iconBomb.sprite = sprBomb[index];
                    ItemManager.activeBoom = true;
                    ItemManager.typeActiveBomb = index;

                    panelUniqueItem.SetActive(false);
                }
                else
                {
                    UIDialogBuyItem.Instance.CallShowGoldEnough(finalCost);
                }
            }, null, index);
        }
        // Saves the count, then redraws the label with the same rule as ClickBomb.
        Singleton<ItemManager>.Instance.UpdateNumBoom(false);
        string infinity = "∞";
        if (ItemManager.vip > 6)
        {
            if (ItemManager.typeActiveBomb == 0)
            {
                txtBomb.text = infinity;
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

    //Item Shield
    public void SelectUniqueShield(int index)
    {
        // Index 1 needs the ice shield and 2 the fire shield; a locked one returns with nothing
        // changed.
        if (index == 1)
        {
            if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE) == 0)
            {
                return;
            }
        }

        if (index == 2)
        {
            if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE) == 0)
            {
                return;
            }
        }

        // Index 2, for example, costs 3000 × 3 = 9000 gold.
        int finalCost = costShield * (index + 1);
        if (ItemManager.activeInvi == true)
        {
            ItemManager.activeInvi = false;
            imgShield.sprite = sprUnSelect;
            // Deselecting refunds type+1 unless a VIP above 7 held the type 0 shield for free.
            if (ItemManager.typeActiveInvi != 0 || ItemManager.vip <= 7)
            {
                ItemManager.numShield += (ItemManager.typeActiveInvi + 1);
            }
        }
        else if ((index == 0 && (ItemManager.numShield > 0 || ItemManager.vip > 7)) || (index == 1 && ItemManager.numShield >= 2) || (index == 2 && ItemManager.numShield >= 3))
        {
            // Stock needed is index+1, so 1, 2 or 3 shields, with index 0 free above VIP 7. Index
            // 1 or 2 always draws from stock, so the fire shield takes 3.
            ItemManager.activeInvi = true;
            imgShield.sprite = sprSelect;
            iconShield.sprite = sprShield[index];
            ItemManager.typeActiveInvi = index;
            if (index >= 1 || ItemManager.vip <= 7)
                ItemManager.numShield -= (index + 1);
            panelUniqueItemShield.SetActive(false);
        }
        else
        {
            // The buy dialog gets 0 and then the variant index as trailing arguments, and a
            // successful purchase selects the variant with no stock change.
            UIDialogBuyItem.Instance.Show(4, finalCost, () =>
            {
                if (Singleton<GoldInapp>.Instance.CheckGold(finalCost) == true)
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
                    UIDialogBuyItem.Instance.CallShowGoldEnough(finalCost);
                }
            }, null, 0, index);
        }
        // Saves the count, then redraws the label with the same rule as ClickShield.
        Singleton<ItemManager>.Instance.UpdateNumShield(false);
        string infinity = "∞";
        if (ItemManager.vip > 7)
        {
            if (ItemManager.typeActiveInvi == 0)
            {
                txtShield.text = infinity;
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
    #endregion
}
