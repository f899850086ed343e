/*
 * Runs the popup where the player picks one spaceship to start with, drawing on per-ship copy
 * counts stored in PlayerPrefs, the VIP level and gold. Start wires nine buttons to nine handlers,
 * returns the ship still held in the shared static ItemManager.startShip to its count, clears the
 * selection and scales prices by campaign difficulty. Each handler either deselects the current
 * ship, spends a stored copy, or opens a purchase dialog whose callback charges gold. Every
 * selection goes through SetStartSpaceShip and UpdateValue, which refresh the UICustomItem image
 * and the count labels and hide the popup.
 */
using TordeFen;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

/// <summary>
/// Button slot i maps to handler HandlerClickSpaceship(i+2), to ItemManager.startShip value i+1 and
/// to the PlayerPrefs key "NumSpaceship" + (i+2), while startShip 0 means no ship is chosen. For
/// example the third button (slot 2) sets startShip 3 and spends from NumSpaceship4.
/// </summary>
public class UIChooseSpaceship : SingletonPopup<UIChooseSpaceship> {
    /// <summary>
    /// Start and the handlers index slots 0 to 8 directly, so both arrays need nine entries in the
    /// same order.
    /// </summary>
    public Button[] btnSpaceship;
    public Text[] txtCountSpaceship;
    public Button btnOk;

    /// <summary>
    /// Charged instead of costShip when the per-ship flag read through DecodeData equals 1. Only
    /// slots 2 to 8 use it, and each entry is at or below its costShip counterpart.
    /// </summary>
    int[] costShipUnlock = new int[9] { 500, 500, 1500, 2000, 2500, 3000, 3500, 4000, 5000 };
    /// <summary>
    /// Gold prices per slot when no copy is owned; slots 0 and 1 use only these.
    /// </summary>
    int[] costShip = new int[9] { 500, 500, 2000, 3000, 4000, 5000, 6000, 8000, 10000 };

    /// <summary>
    /// Unity calls Start once per component, so listeners are added and prices scaled a single
    /// time.
    /// </summary>
    void Start() {
        btnSpaceship[0].onClick.AddListener(() => {
            HandlerClickSpaceship2();
        });
        btnSpaceship[1].onClick.AddListener(() => {
            HandlerClickSpaceship3();
        });
        btnSpaceship[2].onClick.AddListener(() => {
            HandlerClickSpaceship4();
        });
        btnSpaceship[3].onClick.AddListener(() => {
            HandlerClickSpaceship5();
        });
        btnSpaceship[4].onClick.AddListener(() => {
            HandlerClickSpaceship6();
        });
        btnSpaceship[5].onClick.AddListener(() => {
            HandlerClickSpaceship7();
        });
        btnSpaceship[6].onClick.AddListener(() => {
            HandlerClickSpaceship8();
        });
        btnSpaceship[7].onClick.AddListener(() => {
            HandlerClickSpaceship9();
        });
        btnSpaceship[8].onClick.AddListener(() => {
            HandlerClickSpaceship10();
        });
        btnOk.onClick.AddListener(() => {
            // The OK button closes without changing the selection, as ClickClose shows.
            ClickClose();
        });
        // Credits one copy back to the ship recorded in startShip, using the key rule startShip +
        // 1, before the next line clears the selection; clearing first would lose which key to
        // credit.
        PlayerPrefs.SetInt("NumSpaceship" + (ItemManager.startShip + 1), PlayerPrefs.GetInt("NumSpaceship" + (ItemManager.startShip + 1)) + 1);
        ItemManager.startShip = 0;
        // Shows the empty selection in the UICustomItem panel.
        SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        // Labels only show counts and VIP state, so refreshing them before the price scaling below
        // is fine.
        UpdateItem();
        // Difficulty 1 raises prices by 30% and difficulty 2 by 60%; any other value leaves them
        // as declared.
        float ratio = 1;
        if (GameManager.difficultLevelCampaign == 1) {
            ratio = 1.3f;
        } else if (GameManager.difficultLevelCampaign == 2) {
            ratio = 1.6f;
        }
        if (ratio != 1) {
            for (int i = 0; i < costShip.Length; i++) {
                // The scaled price is truncated down to a multiple of 500. For example 2000 at
                // ratio 1.3 gives 2600, 2600 / 500 = 5.2, truncated to 5, so 2500; 500 at 1.3
                // stays 500; 10000 at 1.6 gives 16000.
                costShip[i] = (int)((costShip[i] * ratio) / 500) * 500;
                costShipUnlock[i] = (int)((costShipUnlock[i] * ratio) / 500) * 500;
                Debug.Log("Lock:" + costShip[i]);
                Debug.Log("Unlock:" + costShipUnlock[i]);
            }
        }
    }
    /// <summary>
    /// Opens the popup through the base class with a null argument.
    /// </summary>
    public void Show() {
        base.Show(null);
    }
    /// <summary>
    /// Rewrites every count label. A slot shows ∞ when the VIP level lets that ship be taken
    /// without a copy, and otherwise shows its stored count, e.g. "x3".
    /// </summary>
    void UpdateItem() {
        for (int i = 0; i < btnSpaceship.Length; i++) {
            // VIP above 2 covers slots 0 and 1, matching the free-pick rule in the handlers for
            // ships 2 and 3.
            if (ItemManager.vip > 2 && i < 2) {
                txtCountSpaceship[i].text = "∞";
                txtCountSpaceship[i].fontSize = 60;
                txtCountSpaceship[i].resizeTextMaxSize = 60;
            } else if (ItemManager.vip > 5 && i < ItemManager.vip - 3) {
                txtCountSpaceship[i].text = "∞";
                txtCountSpaceship[i].fontSize = 60;
                txtCountSpaceship[i].resizeTextMaxSize = 60;
            } else {
                // Slot i reads key NumSpaceship(i+2), with 0 when nothing is stored.
                txtCountSpaceship[i].text = string.Format("x{0}", PlayerPrefs.GetInt("NumSpaceship" + (i + 2), 0));
            }
            // These three checks sit inside the loop and are reapplied on every pass. With nine
            // buttons they mark slots 6, 7 and 8 at VIP 10, 11 and 12, the same thresholds the
            // handlers for ships 8, 9 and 10 use.
            if (ItemManager.vip >= 10) {
                txtCountSpaceship[btnSpaceship.Length - 3].text = "∞";
                txtCountSpaceship[btnSpaceship.Length - 3].fontSize = 60;
                txtCountSpaceship[btnSpaceship.Length - 3].resizeTextMaxSize = 60;
            }
            if (ItemManager.vip >= 11) {
                txtCountSpaceship[btnSpaceship.Length - 2].text = "∞";
                txtCountSpaceship[btnSpaceship.Length - 2].fontSize = 60;
                txtCountSpaceship[btnSpaceship.Length - 2].resizeTextMaxSize = 60;
            }
            if (ItemManager.vip >= 12) {
                txtCountSpaceship[btnSpaceship.Length - 1].text = "∞";
                txtCountSpaceship[btnSpaceship.Length - 1].fontSize = 60;
                txtCountSpaceship[btnSpaceship.Length - 1].resizeTextMaxSize = 60;
            }
        }
    }
    /// <summary>
    /// Shows the chosen ship, as startShip value index + 1, in the UICustomItem panel, then
    /// refreshes the labels and hides the popup.
    /// </summary>
    void UpdateValue(int index) {
        SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(index + 1, true);
        UpdateItem();
        Hide();
    }
    /// <summary>
    /// Selects slot index as the start ship. Callers have already paid for it, either with a stored
    /// copy, the VIP rule or gold.
    /// </summary>
    void SetStartSpaceShip(int index) {
        // The ship chosen before, if any, has its copy returned first.
        if (ItemManager.startShip != 0)
            PlayerPrefs.SetInt("NumSpaceship" + (ItemManager.startShip + 1), PlayerPrefs.GetInt("NumSpaceship" + (ItemManager.startShip + 1), 0) + 1);
        // Stored as index + 1 so that 0 stays free to mean no selection.
        ItemManager.startShip = index + 1;
        UpdateValue(index);
        Hide();
    }
    /// <summary>
    /// All nine handlers follow one pattern, shown here for slot 0. Clicking the ship already
    /// chosen deselects it and returns its copy; otherwise a stored copy or the VIP rule selects it
    /// at once; failing both, a purchase dialog offers it for gold.
    /// </summary>
    void HandlerClickSpaceship2() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        // When this ship is already chosen, startShip goes back to 0 and the count gains one copy.
        // A ship bought with gold also gains a copy here, since buying selects it without touching
        // the count.
        if (ItemManager.startShip == 1) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship2", PlayerPrefs.GetInt("NumSpaceship2", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            // Choosing another ship here returns the copy of the ship already selected, in
            // SetStartSpaceShip.
            if (PlayerPrefs.GetInt("NumSpaceship2", 0) > 0 || ItemManager.vip > 2) {
                // Spends one copy before SetStartSpaceShip, which then credits the copy of any
                // ship chosen earlier.
                PlayerPrefs.SetInt("NumSpaceship2", PlayerPrefs.GetInt("NumSpaceship2", 0) - 1);
                SetStartSpaceShip(0);
            } else {
                // The callback handed to the dialog checks gold against costShip[0], as scaled in
                // Start, when it runs, and only a successful charge selects the ship.
                SingletonPopup<UIDialogBuyItem>.Instance.Show(5, costShip[0], () => {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costShip[0])) {
                        Singleton<GoldInapp>.Instance.UpdateGold(-costShip[0], SpendGold.ItemInGame);
                        SetStartSpaceShip(0);
                    }
                    else {
                        // Without enough gold the dialog is asked to show its gold message for
                        // this price, and nothing is selected.
                        SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[0]);
                    }
                });
            }
        }
    }
    /// <summary>
    /// Slot 1 (ship 3) works as slot 0 does, with the same VIP above 2 free pick and costShip[1].
    /// </summary>
    void HandlerClickSpaceship3() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 2) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship3", PlayerPrefs.GetInt("NumSpaceship3", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship3", 0) > 0 || ItemManager.vip > 2) {
                PlayerPrefs.SetInt("NumSpaceship3", PlayerPrefs.GetInt("NumSpaceship3", 0) - 1);
                SetStartSpaceShip(1);
            } else {
                SingletonPopup<UIDialogBuyItem>.Instance.Show(6, costShip[1], () => {
                    if (Singleton<GoldInapp>.Instance.CheckGold(costShip[1])) {
                        Singleton<GoldInapp>.Instance.UpdateGold(-costShip[1], SpendGold.ItemInGame);
                        SetStartSpaceShip(1);
                    }
                    else {
                        SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[1]);
                    }
                });
            }
        }
    }
    /// <summary>
    /// Slot 2 (ship 4) needs VIP above 5 for a free pick. A purchase charges costShipUnlock[2]
    /// instead of costShip[2] when the stored flag reads 1, e.g. 1500 rather than 2000 before
    /// scaling.
    /// </summary>
    void HandlerClickSpaceship4() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 3) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship4", PlayerPrefs.GetInt("NumSpaceship4", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship4", 0) > 0 || ItemManager.vip > 5) {
                PlayerPrefs.SetInt("NumSpaceship4", PlayerPrefs.GetInt("NumSpaceship4", 0) - 1);
                SetStartSpaceShip(2);
            } else {
                // DecodeData.Get with default 0 reads the flag keyed by
                // UpgradeWP.GetSpaceShipPrefsNew(4); any value other than 1 leads to the full
                // price.
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(4), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(7, costShipUnlock[2], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[2])) {
                            // Purchases of ships 4 to 10 are reported to analytics before gold is
                            // taken; the handlers for ships 2 and 3 make no such call.
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship4");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[2], SpendGold.ItemInGame);
                            SetStartSpaceShip(2);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[2]);
                        }
                    });
                } else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(7, costShip[2], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[2])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship4");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[2], SpendGold.ItemInGame);
                            SetStartSpaceShip(2);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[2]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Slot 3 (ship 5) is free at VIP above 6 and costs costShipUnlock[3] or costShip[3], 2000 or
    /// 3000 before scaling.
    /// </summary>
    void HandlerClickSpaceship5() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 4) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship5", PlayerPrefs.GetInt("NumSpaceship5", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship5", 0) > 0 || ItemManager.vip > 6) {
                PlayerPrefs.SetInt("NumSpaceship5", PlayerPrefs.GetInt("NumSpaceship5", 0) - 1);
                SetStartSpaceShip(3);
            } else {
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(5), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(8, costShipUnlock[3], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[3])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship5");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[3], SpendGold.ItemInGame);
                            SetStartSpaceShip(3);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[3]);
                        }
                    });
                }
                else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(8, costShip[3], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[3])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship5");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[3], SpendGold.ItemInGame);
                            SetStartSpaceShip(3);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[3]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Slot 4 (ship 6) is free at VIP above 7 and costs 2500 or 4000 before scaling.
    /// </summary>
    void HandlerClickSpaceship6() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 5) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship6", PlayerPrefs.GetInt("NumSpaceship6", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship6", 0) > 0 || ItemManager.vip > 7) {
                PlayerPrefs.SetInt("NumSpaceship6", PlayerPrefs.GetInt("NumSpaceship6", 0) - 1);
                SetStartSpaceShip(4);
            } else {
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(6), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(9, costShipUnlock[4], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[4])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship6");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[4], SpendGold.ItemInGame);
                            SetStartSpaceShip(4);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[4]);
                        }
                    });
                } else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(9, costShip[4], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[4])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship6");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[4], SpendGold.ItemInGame);
                            SetStartSpaceShip(4);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[4]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Slot 5 (ship 7) is free at VIP 9 or more and costs 3000 or 5000 before scaling.
    /// </summary>
    void HandlerClickSpaceship7() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 6) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship7", PlayerPrefs.GetInt("NumSpaceship7", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            // The test changes from > to >= here; vip >= 9 equals vip > 8, so the threshold still
            // rises one level per slot.
            if (PlayerPrefs.GetInt("NumSpaceship7", 0) > 0 || ItemManager.vip >= 9) {
                PlayerPrefs.SetInt("NumSpaceship7", PlayerPrefs.GetInt("NumSpaceship7", 0) - 1);
                SetStartSpaceShip(5);
            } else {
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(7), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(10, costShipUnlock[5], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[5])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship7");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[5], SpendGold.ItemInGame);
                            SetStartSpaceShip(5);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[5]);
                        }
                    });
                } else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(10, costShip[5], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[5])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship7");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[5], SpendGold.ItemInGame);
                            SetStartSpaceShip(5);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[5]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Slot 6 (ship 8) is free at VIP 10 or more and costs 3500 or 6000 before scaling.
    /// </summary>
    void HandlerClickSpaceship8() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 7) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship8", PlayerPrefs.GetInt("NumSpaceship8", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship8", 0) > 0 || ItemManager.vip >= 10) {
                PlayerPrefs.SetInt("NumSpaceship8", PlayerPrefs.GetInt("NumSpaceship8", 0) - 1);
                SetStartSpaceShip(6);
            } else {
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(8), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(11, costShipUnlock[6], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[6])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship8");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[6], SpendGold.ItemInGame);
                            SetStartSpaceShip(6);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[6]);
                        }
                    });
                } else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(11, costShip[6], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[6])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship8");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[6], SpendGold.ItemInGame);
                            SetStartSpaceShip(6);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[6]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Slot 7 (ship 9) is free at VIP 11 or more and costs 4000 or 8000 before scaling.
    /// </summary>
    void HandlerClickSpaceship9() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 8) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship9", PlayerPrefs.GetInt("NumSpaceship9", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship9", 0) > 0 || ItemManager.vip >= 11) {
                PlayerPrefs.SetInt("NumSpaceship9", PlayerPrefs.GetInt("NumSpaceship9", 0) - 1);
                SetStartSpaceShip(7);
            } else {
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(9), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(12, costShipUnlock[7], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[7])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship9");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[7], SpendGold.ItemInGame);
                            SetStartSpaceShip(7);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[7]);
                        }
                    });
                } else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(12, costShip[7], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[7])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship9");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[7], SpendGold.ItemInGame);
                            SetStartSpaceShip(7);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[7]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Slot 8 (ship 10) is free at VIP 12 or more and costs 5000 or 10000 before scaling.
    /// </summary>
    void HandlerClickSpaceship10() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (ItemManager.startShip == 9) {
            ItemManager.startShip = 0;
            PlayerPrefs.SetInt("NumSpaceship10", PlayerPrefs.GetInt("NumSpaceship10", 0) + 1);
            UpdateItem();
            SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(ItemManager.startShip, false);
        } else {
            if (PlayerPrefs.GetInt("NumSpaceship10", 0) > 0 || ItemManager.vip >= 12) {
                PlayerPrefs.SetInt("NumSpaceship10", PlayerPrefs.GetInt("NumSpaceship10", 0) - 1);
                SetStartSpaceShip(8);
            } else {
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(10), 0) == 1) {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(13, costShipUnlock[8], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShipUnlock[8])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship10");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShipUnlock[8], SpendGold.ItemInGame);
                            SetStartSpaceShip(8);
                        }
                        else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShipUnlock[8]);
                        }
                    });
                } else {
                    SingletonPopup<UIDialogBuyItem>.Instance.Show(13, costShip[8], () => {
                        if (Singleton<GoldInapp>.Instance.CheckGold(costShip[8])) {
                            Singleton<AnalysticManager>.Instance.CustomItem("Spaceship10");
                            Singleton<GoldInapp>.Instance.UpdateGold(-costShip[8], SpendGold.ItemInGame);
                            SetStartSpaceShip(8);
                        } else {
                            SingletonPopup<UIDialogBuyItem>.Instance.CallShowGoldEnough(costShip[8]);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Closing resets the panel image to no ship but leaves startShip and the counts as they are.
    /// </summary>
    void ClickClose() {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        SingletonPopup<UICustomItem>.Instance.ChangeImageSpaceship(0, false);
        Hide();
    }
    /// <summary>
    /// Forwards to DialogConfirm; NoAction is null when omitted.
    /// </summary>
    public void ShowDialog(string mes, System.Action YesAction, System.Action NoAction = null) {
        SingletonPopup<DialogConfirm>.Instance.Show(mes, YesAction, NoAction);
    }
}
