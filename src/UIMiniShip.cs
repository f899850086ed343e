/*
 * Runs the mini ship panel. The selected ship comes from UIUpgradeShip.instance.currentIndexMini,
 * which is zero-based, while ItemManager is called with that index plus one. A ship can be
 * unlocked or upgraded either with tickets plus gold or with pieces alone. The costs come from
 * parallel eight-entry tables that use the same zero-based index. A successful purchase spends the
 * currency, records the change, then calls SetInfo to redraw stars, costs, counters and power pips
 * before the effects, combat power and analytics are updated. A failed check opens a buy dialog
 * with the exact shortfall instead.
 */
using TordeFen;
using Localization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIMiniShip : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other code can reach the panel. A later instance overwrites an earlier one.
    /// </summary>
    public static UIMiniShip instance;

    /// <summary>
    /// Each list holds the power pip images for one ship. SetIndexPower picks the list by
    /// currentIndexMini, from 0 for imgIndexShip1 through 7 for imgIndexShip8.
    /// </summary>
    [Header("MiniShip1")]
    public List<Image> imgIndexShip1;
    [Header("MiniShip2")]
    public List<Image> imgIndexShip2;
    [Header("MiniShip3")]
    public List<Image> imgIndexShip3;
    [Header("MiniShip4")]
    public List<Image> imgIndexShip4;
    [Header("MiniShip5")]
    public List<Image> imgIndexShip5;
    [Header("MiniShip6")]
    public List<Image> imgIndexShip6;
    [Header("MiniShip7")]
    public List<Image> imgIndexShip7;
    [Header("MiniShip8")]
    public List<Image> imgIndexShip8;

    /// <summary>
    /// SetInfo hides the first SyncDataUtil.MAX_DRONE entries and then shows only the entry for the
    /// selected ship, so the array needs at least that many entries.
    /// </summary>
    public GameObject[] unlockShip;
    
    [Header("Other")]
    public GameObject uiUnlock;
    /// <summary>
    /// Upgrade costs per ship, indexed by currentIndexMini. For example, index 2 costs 3 tickets
    /// plus 3000 gold, or 3 pieces.
    /// </summary>
    private int[] requireUpgrade = new int[] {1, 2, 3, 4, 5, 6, 7, 8};
    private int[] requireUpgradeGold = new int[] {1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000};

    public GameObject uiUpgrade;

    public Button btnUpgradeTicket, btnUpgradePiece;
    public Button btnUnlockTicket, btnUnlockPiece;
    public Text txtUnlockGold, txtUnlockPiece, txtUnlockTicket;
    public Text txtUpgradePiece, txtUpgradeGold, txtUpgradeTicket;

    public RectTransform tapTopMini;

    /// <summary>
    /// Unlock costs in the same order. Index 2 needs 30 tickets plus 10000 gold, or 30 pieces with
    /// no gold.
    /// </summary>
    private int[] requireUnlock = new int[] {10, 20, 30, 40, 50, 60, 70, 80};
    private int[] requireUnlockGold = new int[] {2000, 5000, 10000, 17000, 26000, 37000, 50000, 70000};

    public Button btnTryNow;
    public Text txtTicket;

    public Sprite sprActive;
    public GameObject upgradeMaxTicket, upgradeMaxPiece, requireUnlockObj;
    public Text txtRequireUnlock;
    /// <summary>
    /// Active star count per ship, drawn across the five imgStar images. For example, index 5
    /// lights 4 stars and dims 1.
    /// </summary>
    private int[] numberStar = new int[] {1, 2, 3, 3, 4, 4, 5, 5};
    public Image[] imgStar;
    public Sprite sprStarActive, sprStarDeActive;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Listeners are wired here and SetInfo runs once, so UIUpgradeShip.instance must already
        // exist with a valid currentIndexMini.
        btnUpgradeTicket.onClick.AddListener(() => { ClickUpgradeTicket(); });
        btnUpgradePiece.onClick.AddListener(() => { ClickUpgradePiece(); });
        btnUnlockTicket.onClick.AddListener(() => { ClickUnlockTicket(); });
        btnUnlockPiece.onClick.AddListener(() => { ClickUnlockPiece(); });
        btnTryNow.onClick.AddListener(() => { ClickTryNow(); });
        SetInfo();
    }

    /// <summary>
    /// Puts the selected ship's one-based id into ItemManager.miniShipTryNow, zeroes the level and
    /// ship fields, sets DialogItemManager.check, and only then loads the Loading scene.
    /// </summary>
    void ClickTryNow()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        GameManager.levelScene = 0;
        ItemManager.startShip = 0;
        ItemManager.shipTryNow = 0;
        ItemManager.miniShipTryNow = UIUpgradeShip.instance.currentIndexMini + 1;
        DialogItemManager.check = true;
        Singleton<WaitScene>.Instance.LoadScene("Loading");
    }

    void ClickUnlockTicket()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // Tickets are checked first, then gold, and nothing is spent unless both are enough.
        if (Singleton<ItemManager>.Instance.GetTicketMiniship() >= requireUnlock[UIUpgradeShip.instance.currentIndexMini])
        {
            if (Singleton<GoldInapp>.Instance.CheckGold(requireUnlockGold[UIUpgradeShip.instance.currentIndexMini]))
            {
                // UpdateGold and SetTicketMiniship both receive negated costs, so each applies its
                // value as a change. Gold is taken before tickets.
                Singleton<GoldInapp>.Instance.UpdateGold(
                    -requireUnlockGold[UIUpgradeShip.instance.currentIndexMini], SpendGold.UpgradeMiniShip);
                Singleton<ItemManager>.Instance.SetTicketMiniship(
                    -requireUnlock[UIUpgradeShip.instance.currentIndexMini]);
                // Records ownership under the one-based id. SetInfo then reads GetMiniShip as 1
                // and switches to the upgrade view.
                Singleton<ItemManager>.Instance.SetMiniShip(UIUpgradeShip.instance.currentIndexMini + 1);
                Singleton<IconPickUpgrade>.Instance.ShowFxUnlock();
                SetInfo();
                Singleton<IconPickUpgrade>.Instance.UpdateCP();
                UIRewardAll.instance.Vibrate(1);
                Singleton<AchivermentManager>.Instance.UpdateOwnDrone();
                // The second argument marks the payment path: 1 here for tickets, 2 in the piece
                // unlock.
                Singleton<AnalysticManager>.Instance.BuyMiniShip(UIUpgradeShip.instance.currentIndexMini+1,1,DecodeData.Get(GAMESTATE.LEVEL));
            }
            else
            {
                SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(
                    requireUnlockGold[UIUpgradeShip.instance.currentIndexMini]);
            }
        }
        else
        {
            // For example, 30 tickets required with 12 held gives a shortfall of 18. The dialog's
            // follow-up action opens DialogInapp page 2.
            int shortfall = requireUnlock[UIUpgradeShip.instance.currentIndexMini] -
                           Singleton<ItemManager>.Instance.GetTicketMiniship();
            SingletonPopup<UIDialogBuyItem>.Instance.ShowEnough(TypeEnough.TICKET, shortfall, 0,
                () => { SingletonPopup<DialogInapp>.Instance.Show(2); });
        }
    }

    void ClickUnlockPiece()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // The piece path charges the same count as the ticket price but in pieces, and takes no
        // gold.
        if (Singleton<ItemManager>.Instance.GetPiece() >= requireUnlock[UIUpgradeShip.instance.currentIndexMini])
        {
            Singleton<ItemManager>.Instance.AddPiece(-requireUnlock[UIUpgradeShip.instance.currentIndexMini]);
            Singleton<ItemManager>.Instance.SetMiniShip(UIUpgradeShip.instance.currentIndexMini + 1);
            Singleton<IconPickUpgrade>.Instance.ShowFxUnlock();
            SetInfo();
            Singleton<IconPickUpgrade>.Instance.UpdateCP();
            UIRewardAll.instance.Vibrate(1);
            Singleton<AchivermentManager>.Instance.UpdateOwnDrone();
            Singleton<AnalysticManager>.Instance.BuyMiniShip(UIUpgradeShip.instance.currentIndexMini + 1, 2, DecodeData.Get(GAMESTATE.LEVEL));
        }
        else
        {
            // Piece shortfall works the same way, but the follow-up opens DialogInapp page 1.
            int shortfall = requireUnlock[UIUpgradeShip.instance.currentIndexMini] -
                           Singleton<ItemManager>.Instance.GetPiece();
            SingletonPopup<UIDialogBuyItem>.Instance.ShowEnough(TypeEnough.PIECE, shortfall, 0,
                () => { SingletonPopup<DialogInapp>.Instance.Show(1); });
        }
    }


    void ClickUpgradeTicket()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // Exits while IconPickUpgrade reports isUpgrade, and once the ship's power is 10 or more.
        // SetInfo uses the same limit of 10 to show the max overlays.
        if (Singleton<IconPickUpgrade>.Instance.isUpgrade)
            return;
        if (Singleton<ItemManager>.Instance.GetPowerMiniShip(UIUpgradeShip.instance.currentIndexMini + 1) >= 10) return;

        if (Singleton<ItemManager>.Instance.GetTicketMiniship() >= requireUpgrade[UIUpgradeShip.instance.currentIndexMini])
        {
            if (Singleton<GoldInapp>.Instance.CheckGold(requireUpgradeGold[UIUpgradeShip.instance.currentIndexMini]))
            {
                Singleton<GoldInapp>.Instance.UpdateGold(
                    -requireUpgradeGold[UIUpgradeShip.instance.currentIndexMini], SpendGold.UpgradeMiniShip);
                Singleton<ItemManager>.Instance.SetTicketMiniship(
                    -requireUpgrade[UIUpgradeShip.instance.currentIndexMini]);
                // Only the one-based id is passed here. SetInfo then reads the power back from
                // ItemManager.
                Singleton<ItemManager>.Instance.SetPowerMiniShip(UIUpgradeShip.instance.currentIndexMini + 1);
                // SetInfo runs before the upgrade effect and the CP update, so pips and costs are
                // redrawn first.
                SetInfo();
                Singleton<IconPickUpgrade>.Instance.ShowFxUpgrade();
                Singleton<IconPickUpgrade>.Instance.UpdateCP();
                Singleton<AnalysticManager>.Instance.UpdateMiniShip(UIUpgradeShip.instance.currentIndexMini+1,1,1,DecodeData.Get(GAMESTATE.LEVEL));
                DailyQuestManager.UpdateData(1,TypeDailyQuest.OTHER,33);
            }
            else
            {
                SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(
                    requireUpgradeGold[UIUpgradeShip.instance.currentIndexMini]);
            }
        }
        else
        {
            int shortfall = requireUpgrade[UIUpgradeShip.instance.currentIndexMini] -
                           Singleton<ItemManager>.Instance.GetTicketMiniship();
            SingletonPopup<UIDialogBuyItem>.Instance.ShowEnough(TypeEnough.TICKET, shortfall, 0,
                () => { SingletonPopup<DialogInapp>.Instance.Show(2); });
        }
    }


    void ClickUpgradePiece()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // Same guards as the ticket upgrade. Here only requireUpgrade pieces are charged.
        if (Singleton<IconPickUpgrade>.Instance.isUpgrade)
            return;
        if (Singleton<ItemManager>.Instance.GetPowerMiniShip(UIUpgradeShip.instance.currentIndexMini + 1) >= 10) return;

        if (Singleton<ItemManager>.Instance.GetPiece() >= requireUpgrade[UIUpgradeShip.instance.currentIndexMini])
        {
            Singleton<ItemManager>.Instance.AddPiece(-requireUpgrade[UIUpgradeShip.instance.currentIndexMini]);
            Singleton<ItemManager>.Instance.SetPowerMiniShip(UIUpgradeShip.instance.currentIndexMini + 1);
            SetInfo();
            Singleton<IconPickUpgrade>.Instance.ShowFxUpgrade();
            Singleton<IconPickUpgrade>.Instance.UpdateCP();
            // The third argument is 2 for the piece path and 1 for the ticket path.
            Singleton<AnalysticManager>.Instance.UpdateMiniShip(UIUpgradeShip.instance.currentIndexMini + 1, 1, 2, DecodeData.Get(GAMESTATE.LEVEL));
            DailyQuestManager.UpdateData(1,TypeDailyQuest.OTHER,33);
        }
        else
        {
            int shortfall = requireUpgrade[UIUpgradeShip.instance.currentIndexMini] -
                           Singleton<ItemManager>.Instance.GetPiece();
            SingletonPopup<UIDialogBuyItem>.Instance.ShowEnough(TypeEnough.PIECE, shortfall, 0,
                () => { SingletonPopup<DialogInapp>.Instance.Show(1); });
        }
    }

    /// <summary>
    /// Redraws the panel for the current ship from ItemManager, and every purchase path calls it
    /// after changing data. It sets the stars first, then the prerequisite notice, then either the
    /// owned view or the locked view.
    /// </summary>
    public void SetInfo()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i < numberStar[UIUpgradeShip.instance.currentIndexMini]) imgStar[i].sprite = sprStarActive;
            else imgStar[i].sprite = sprStarDeActive;
        }
        CheckRequireUnlock();
        if (Singleton<ItemManager>.Instance.GetMiniShip(UIUpgradeShip.instance.currentIndexMini + 1) == 1)
        {
            btnUnlockTicket.gameObject.SetActive(false);
            btnUnlockPiece.gameObject.SetActive(false);
            uiUnlock.SetActive(true);
            // All unlockShip entries are hidden first so that only the selected ship's entry stays
            // visible.
            for (int i = 0; i < SyncDataUtil.MAX_DRONE; i++)
            {
                unlockShip[i].SetActive(false);
            }
            unlockShip[UIUpgradeShip.instance.currentIndexMini].SetActive(true);
            // At power 10 or above, the max overlays cover both upgrade buttons and the cost texts
            // are not refreshed.
            if (Singleton<ItemManager>.Instance.GetPowerMiniShip(UIUpgradeShip.instance.currentIndexMini + 1) >= 10)
            {
                upgradeMaxPiece.SetActive(true);
                upgradeMaxTicket.SetActive(true);
            }
            else
            {
                upgradeMaxPiece.SetActive(false);
                upgradeMaxTicket.SetActive(false);
                txtUpgradeTicket.text = requireUpgrade[UIUpgradeShip.instance.currentIndexMini].ToString();
                txtUpgradeGold.text =
                    requireUpgradeGold[UIUpgradeShip.instance.currentIndexMini].ToString("n0");
                txtUpgradePiece.text = requireUpgrade[UIUpgradeShip.instance.currentIndexMini].ToString();
            }

            // The owned view shows the plain ticket count. The locked view shows count over
            // requirement, such as "12/30".
            txtTicket.text = Singleton<ItemManager>.Instance.GetTicketMiniship().ToString();
            SetIndexPower();
        }
        else
        {
            btnUnlockTicket.gameObject.SetActive(true);
            btnUnlockPiece.gameObject.SetActive(true);
            uiUnlock.SetActive(false);
            txtUnlockTicket.text = requireUnlock[UIUpgradeShip.instance.currentIndexMini].ToString();
            txtUnlockGold.text =
                requireUnlockGold[UIUpgradeShip.instance.currentIndexMini].ToString("n0");
            txtUnlockPiece.text = requireUnlock[UIUpgradeShip.instance.currentIndexMini].ToString();
            txtTicket.text = Singleton<ItemManager>.Instance.GetTicketMiniship()+ "/"+ requireUnlock[UIUpgradeShip.instance.currentIndexMini];
        }
    }

    /// <summary>
    /// Lights the first power pips in the selected ship's list. Pips past that count keep their
    /// current sprite, and the list must hold at least power images or indexing throws.
    /// </summary>
    public void SetIndexPower()
    {
        int power = Singleton<ItemManager>.Instance.GetPowerMiniShip(UIUpgradeShip.instance.currentIndexMini + 1);
        for (int i = 0; i < power; i++)
        {
            // An index outside 0 to 7 matches no case, so no sprite is set.
            switch (UIUpgradeShip.instance.currentIndexMini)
            {
                case 0:                    
                    imgIndexShip1[i].sprite = sprActive;
                    break;
                case 1:                    
                    imgIndexShip2[i].sprite = sprActive;
                    break;
                case 2:
                    imgIndexShip3[i].sprite = sprActive;
                    break;
                case 3:
                    imgIndexShip4[i].sprite = sprActive;
                    break;
                case 4:
                    imgIndexShip5[i].sprite = sprActive;
                    break;
                case 5:
                    imgIndexShip6[i].sprite = sprActive;
                    break;
                case 6:
                    imgIndexShip7[i].sprite = sprActive;
                    break;
                case 7:
                    imgIndexShip8[i].sprite = sprActive;
                    break;
            }
            
        }
    }

    /// <summary>
    /// Shows a notice when the previous ship is not owned. Passing currentIndexMini unchanged as a
    /// one-based id names the ship before the selected one: index 3 checks ship 3, which is index
    /// 2.
    /// </summary>
    private void CheckRequireUnlock()
    {
        if(UIUpgradeShip.instance.currentIndexMini>0)
        {
            if(Singleton<ItemManager>.Instance.GetMiniShip(UIUpgradeShip.instance.currentIndexMini)==1)
            {
                requireUnlockObj.SetActive(false);
            }
            else
            {
                requireUnlockObj.SetActive(true);
                // Wraps the previous ship's localized name in yellow rich-text tags and inserts it
                // into the txt_require_unlock text.
                string nameShip = "<Color=Yellow>" +
                                  TSingleton<LocalizationManager>.Instance.GetLocalizedValue(
                                      UIUpgradeShip.listNameMini[UIUpgradeShip.instance.currentIndexMini - 1]) + "</Color>";
                txtRequireUnlock.text = TSingleton<LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.txt_require_unlock,nameShip);
            }
        }
        else
        {
            // The first ship has no predecessor, so the notice is always hidden for it.
            requireUnlockObj.SetActive(false);
        }
    }


}
