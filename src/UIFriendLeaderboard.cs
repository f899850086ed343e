/*
 * Profile popup for any player, the local one included. Show(User, ...) stores the user and fills
 * the text fields. It decodes the packed digit values for ships, drones and cards into image
 * colours and sprites, sets the buttons for either the player's own profile or someone else's, and
 * then opens the popup. The stored user is what the mail, PvP history and clan buttons later act
 * on. Each network action shows the waiting popup first and hides it in both the success and the
 * failure callback; the next popup opens only from the hide completion callback.
 */
using System.Collections.Generic;
using BraroTo.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIFriendLeaderboard : TordeFen.SingletonPopup<UIFriendLeaderboard>
{
    public GameObject wingHalloween;
    public Image avatarClan;
    public Button clickAvatarClan;
    public Text nameClan;

    public Image imgAvatar;
    public Text txtName;
    public Text txtEndless;
    public Text txtStar;
    public Image imgSpaceship;
    public Text txtLimit;
    public Text txtPower;
    public Text txtCombat;
    public Text txtPvpPoint;
    public Text txtLevel;
    public Image imgVip;
    /// <summary>
    /// Indexed directly by user.vip in Show, so it needs an entry for every VIP level a user can
    /// have.
    /// </summary>
    public Sprite[] sprVip;
    public Text txtRankGlobal;
    public Text txtRankCountry;
    public Text txtWinRate;
    public Button btnClose;
    public List<GameObject> listSpaceshipObject;
    public Button btnAccount;
    public Button btnShare;
    public Button btnMail;
    public Button btnHistoryPvP;
    [Header("Card")]
    public List<Image> borderCard;
    public List<Image> iconCard;
    public List<Sprite> activeIconCard;
    public List<Sprite> typeCard;
    /// <summary>
    /// Sprites the card slots held when the first profile was shown; HandleListCard fills them once
    /// and uses them to reset the slots.
    /// </summary>
    private List<Sprite> emptyBorderCard, emptyIconCard;
    [Header("Space")]
    public List<Image> spaceShip;
    /// <summary>
    /// Parallel to spaceShip by index; each entry supplies the default sprite and three alternative
    /// skins for that ship.
    /// </summary>
    public List<SkinSpaceShip> skinSpaceShip;
    /// <summary>
    /// Effect objects per ship slot, indexed together with the ship lists; HandleListSpaceSHip
    /// turns them off and on.
    /// </summary>
    public List<GameObject> fxSkinShip;
    [Header("Miniship")]
    public List<Image> miniShip;
    /// <summary>
    /// Captured from imgAvatar in Start, before any profile replaces it; ResetNameAndAvatar
    /// restores it.
    /// </summary>
    private Sprite defaultAvatar;
    [Header("Subscription")]
    public Button subGold;
    public Button subCrystal;
    public Button subLegendary;

    /// <summary>
    /// Starts as an empty User so the button handlers have an object before Show assigns a real
    /// one.
    /// </summary>
    private User user = new User();
    /// <summary>
    /// Base power per main-ship index; Show adds user.power to startPower[user.mainShip], so mainShip
    /// must stay within 0..9.
    /// </summary>
    private int[] startPower = new int[] { 10, 11, 11, 12, 12, 13, 14, 15, 16, 17 };
    
    void Start()
    {
        // Listeners are added once here; only the subscription buttons are wired again in Show,
        // and they are cleared first.
        btnClose.onClick.AddListener(() => ClickClose());
        btnAccount.onClick.AddListener(() => ClickAccount());
        btnShare.onClick.AddListener(() => ShareFacebook());
        clickAvatarClan.onClick.AddListener(ClickAvatarClan);
        btnHistoryPvP.onClick.AddListener(ShowHistoryPvP);
        btnMail.onClick.AddListener(Mail);
        defaultAvatar = imgAvatar.sprite;
    }

    void Mail()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);

        // A non-empty GAMESTATE.user_id gates mailing: the mail popup is addressed with the shown
        // user's name and id, otherwise the name-input popup opens instead.
        if (!string.IsNullOrEmpty(GAMESTATE.user_id))
        {
            TordeFen.SingletonPopup<PopupSentMail>.Instance.Show(user.name,user.id);
        }
        else
        {
            TordeFen.SingletonPopup<UIInputName>.Instance.Show();
        }
    }


    void ShowHistoryPvP()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        TordeFen.SingletonPopup<UIWating>.Instance.Show();
        // The list overload of CallBackShowHistory is bound as the success callback and the string
        // overload as the failure callback.
        DungRequestBehaviour.mReadUserPvPHistory.Request(user.id, CallBackShowHistory, CallBackShowHistory);
    }

    void CallBackShowHistory(string result)
    {
        // On failure the localized value for key res_stt02 is passed to Hide.
        TordeFen.SingletonPopup<UIWating>.Instance.Hide(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("res_stt02"));
    }
    void CallBackShowHistory(List<BraroTo.Data.PvPUserHistory> result)
    {
        Debug.Log(result.Count);
        // The history popup opens only after the waiting popup has finished hiding.
        TordeFen.SingletonPopup<UIWating>.Instance.Hide(() =>
        {
            TordeFen.SingletonPopup<UiUserPvPHistory>.Instance.Show(result, user);
        });
    }
    void ClickAvatarClan()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        TordeFen.SingletonPopup<UIWating>.Instance.Show();
        // Requests clan information using the shown user's id; the success and error callbacks
        // both hide the waiting popup.
        DungRequestBehaviour.mReadFullClanInfor.Request(user.id,0, CallbackShowData, CallBackError);
       
    }
    void CallbackShowData(Clan.ReadFullClanInfoResponse data)
    {
        TordeFen.SingletonPopup<UIWating>.Instance.Hide(() =>
        {
            TordeFen.SingletonPopup<UIClanInfor>.Instance.ShowInfor(data);
        });
    }
    

    void CallBackError(bool result)
    {
        TordeFen.SingletonPopup<UIWating>.Instance.Hide();
    }

    void ClickLogin()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);

        // When login completes, the name, this popup's avatar and the home screen's avatar are
        // refreshed from GAMESTATE, and sharing is turned on.
        SingletonGame<FBManager>.Instance.OnLoginClick((bool callback) =>
        {
            txtName.text = GAMESTATE.name;
            Singleton<FBAvatarDownloader>.Instance.DownloadAvatar(imgAvatar, GAMESTATE.user_id);
            Singleton<FBAvatarDownloader>.Instance.DownloadAvatar(Singleton<HomeController>.Instance.imgAvatar, GAMESTATE.user_id);
            btnShare.gameObject.SetActive(true);
        });
    }
    /// <summary>
    /// Restores the local player's name and the default avatar here and on the home screen; each
    /// target is null-checked first, so a missing or destroyed one is skipped.
    /// </summary>
    public void ResetNameAndAvatar()
    {
        if (txtName != null)
        {
            txtName.text = GAMESTATE.name;
        }
        if (imgAvatar != null)
        {
            imgAvatar.sprite = defaultAvatar;
        }
        if(Singleton<HomeController>.Instance.imgAvatar != null)
        {
            Singleton<HomeController>.Instance.imgAvatar.sprite = defaultAvatar;
        }
    }
    public void ClickAccount()
    {
        TordeFen.SingletonPopup<DialogAccount>.Instance.Show();
    }
    void ShareFacebook()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Singleton<Share>.Instance.ShareScreenshotWithText(" Hey, This is my game progress in Alien Shooter "+ "\n" + "http://game-news.example/progress.html");
    }

    void ClickClose()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide();
    }

    /// <summary>
    /// rankGlobal and rankCountry default to "--"; for the local player (isUser) they are replaced
    /// by the ranks in GAMESTATE.
    /// </summary>
    public void Show(User user, Sprite avatar, bool isUser, string rankGlobal = "--", string rankCountry = "--")
    {
        this.user = user;
        // The caller supplies a sprite it already has; no download happens here.
        imgAvatar.sprite = avatar;
        string nameUser = user.name;
        // Names over 16 characters are cut: a 20-character name shows its first 16.
        if (user.name != null && user.name.Length>16)
        {
            nameUser = user.name.Substring(0, 16);
        }
        txtName.text = nameUser;

        txtEndless.text = user.endless.ToString("n0");
        txtLevel.text = "Lv <color=Yellow>" + user.level.ToString() + "</color>";
        txtStar.text = user.stars.ToString();
        // A mainShip below 2 is raised to 2 on the passed User itself, which is also the stored
        // user, so later handlers see the adjusted value.
        if(user.mainShip <2)
        {
            user.mainShip = 2;
        }
        // Only this profile's main ship is active; one enabled by an earlier call is disabled.
        for (int i = 0; i < listSpaceshipObject.Count; i++)
            listSpaceshipObject[i].SetActive(i == user.mainShip);
        // Example: limit = 5 shows a limit of 15.
        txtLimit.text = (user.limit + 10).ToString();
        // Example: mainShip 3 and power 40 show 40 + startPower[3] = 52.
        txtPower.text = (user.power + startPower[user.mainShip]).ToString();
        
        // "n0" adds group separators and no decimals, so 12345 shows as 12,345 under an English
        // culture.
        txtCombat.text = user.combat.ToString("n0");
        txtPvpPoint.text = user.pvpPoint.ToString("n0");
        // Ships, drones and cards are each packed as decimal digits, one per slot; every handler
        // first resets its slots, so nothing from the previous profile remains.
        HandleListSpaceSHip(user.listSpaceShip, ref spaceShip);
        HandleListMiniship(user.listMiniShip, ref miniShip);
        HandleListCard(user.listCard, ref borderCard, ref iconCard);
        imgVip.sprite = sprVip[user.vip];
        // The rank texts are written only when txtRankCountry is assigned.
        if (txtRankCountry != null)
        {
            txtRankCountry.text = rankCountry;
            txtRankGlobal.text = rankGlobal;
        }
        // A profile with an empty or null clan name hides the clan avatar.
        if (!string.IsNullOrEmpty(user.clanName))
        {
            avatarClan.sprite = Singleton<GAMESTATE>.Instance.GetAvatarClan(user.clanAvatar, user.clanAvatarVip);
            nameClan.text = user.clanName;
            avatarClan.gameObject.SetActive(true);
        }else
        {
            avatarClan.gameObject.SetActive(false);
        }
        // A win rate of exactly 0 counts as no PvP record: the history button is hidden and "--"
        // is shown.
        if(user.winRate != 0)
        {
            btnHistoryPvP.gameObject.SetActive(true);
            txtWinRate.text = user.winRate.ToString() + "%";
        }
        else
        {
            btnHistoryPvP.gameObject.SetActive(false);
            txtWinRate.text = "--";
        }
        
        // Own profile: account and share are turned on and mail off; each subscription badge is
        // shown only when both its PlayerPrefs flag and its DecodeData value equal 1.
        if (isUser)
        {
            if (txtRankCountry != null)
            {
                txtRankCountry.text = GAMESTATE.rankCountry;
                txtRankGlobal.text = GAMESTATE.rankGlobal;
            }
            btnMail.gameObject.SetActive(false);
            btnAccount.gameObject.SetActive(true);
            btnShare.gameObject.SetActive(true);
            // check sub store
            // check gold sub
            if (PlayerPrefs.GetInt("Golden_Subscription", 0) == 1 && DecodeData.Get("NewGoldSub", 0) == 1)
            {
                subGold.gameObject.SetActive(true);
                // Cleared first, as Show runs for every profile opened.
                subGold.onClick.RemoveAllListeners();
                subGold.onClick.AddListener(()=>
                {
                    TordeFen.SingletonPopup<UiSubscriptionBenefit>.Instance.Show(SubscriptionState.GoldenSubscription);
                });
            }
            if (PlayerPrefs.GetInt("Crystal_Subcription", 0) == 1 && DecodeData.Get("NewCrystalSub", 0) == 1)
            {
                subCrystal.gameObject.SetActive(true);
                subCrystal.onClick.RemoveAllListeners();
                subCrystal.onClick.AddListener(() =>
                {
                    TordeFen.SingletonPopup<UiSubscriptionBenefit>.Instance.Show(SubscriptionState.CrystalSubcription);
                });
            }
            if (PlayerPrefs.GetInt("Legendary_Subscription", 0) == 1 && DecodeData.Get("NewLegendarySub", 0) == 1)
            {
                subLegendary.gameObject.SetActive(true);
                subLegendary.onClick.RemoveAllListeners();
                subLegendary.onClick.AddListener(() =>
                {
                    TordeFen.SingletonPopup<UiSubscriptionBenefit>.Instance.Show(SubscriptionState.LegendarySubscription);
                });
            }
        }
        else
        {
            // Someone else's profile: mail is turned on, account and share off.
            btnShare.gameObject.SetActive(false);
            btnMail.gameObject.SetActive(true);
            btnAccount.gameObject.SetActive(false);
            // The badges are the local player's own subscriptions.
            subGold.gameObject.SetActive(false);
            subCrystal.gameObject.SetActive(false);
            subLegendary.gameObject.SetActive(false);
        }
        // The popup is opened through the parameterless base Show, after every field has been
        // filled.
        Show();
    }
    /// <summary>
    /// Each decimal digit of the packed value is one drone slot, most significant first; a non-zero
    /// digit marks the slot as owned by turning its icon white. Every slot is first set back to
    /// black, not owned, as the ships are.
    /// </summary>
    void HandleListMiniship(int listMiniShip, ref List<Image> _MiniShip)
    {
        // div walks the eight decimal places of the packed value, from 10^7 down to 1.
        int div = 10000000;
        int remaining;
        // Values below 1111112 are multiplied by 10 to fill the eight-digit window: 1111111
        // becomes 11111110, which marks slots 1 to 7 and leaves slot 8 off.
        if (listMiniShip < 1111112)
        {
            remaining = listMiniShip * 10;
        }else
        {
            remaining = listMiniShip;
        }
        for (int i = 0; i < _MiniShip.Count; i++)
        {
            _MiniShip[i].color = Color.black;
        }

        // Zero marks nothing, so the method stops after the reset.
        if (remaining == 0)
        {
            return;
        }
        // Reads MAX_DRONE digits, so _MiniShip needs at least that many entries. Example: 10100000
        // gives digits 1, 0, 1, which turn slots 1 and 3 white.
        for (int i = 0; i < SyncDataUtil.MAX_DRONE; i++)
        {
            int digit = remaining / div;
            if (digit != 0)
            {
                _MiniShip[i].color = Color.white;
            }
            remaining = remaining % div;
            div = div / 10;
        }
    }
    /// <summary>
    /// Ten decimal digits, most significant first, give each card's tier: 1 to 4 pick
    /// typeCard[tier-1] and the lit icon; 0 or any other digit leaves the sprites the slot had
    /// before the first profile was shown. Example:
    /// 2000000001 sets card 1 to tier 2 and card 10 to tier 1.
    /// </summary>
    void HandleListCard(long _listCard, ref List<Image> _border, ref List<Image> _iconCard)
    {
        // Uses long because ten digits exceed the range of int; div starts at 10^9 for the first
        // card.
        long div = 1000000000;
        long remaining = _listCard;
        // On the first call the sprites the slots show at that moment are captured as each slot's
        // empty look.
        if (emptyBorderCard == null)
        {
            emptyBorderCard = _border.ConvertAll(b => b.sprite);
            emptyIconCard = _iconCard.ConvertAll(c => c.sprite);
        }
        // The reset loop uses _border.Count for both lists, so _iconCard needs at least as many
        // entries.
        for (int i = 0; i < _border.Count; i++)
        {
            _border[i].sprite = emptyBorderCard[i];
            _iconCard[i].sprite = emptyIconCard[i];
        }
        if (remaining == 0)
        {
            return;
        }
        // Reads ten digits, so the border, icon and activeIconCard lists each need ten entries and
        // typeCard needs four.
        for (int i = 1; i <= 10; i++)
        {
            long digit = remaining / div;
            if (digit >= 1 && digit <= 4)
            {
                // digit - 1 picks the tier's border sprite; every tier also lights the card's own
                // active icon.
                switch (digit - 1)
                {
                    case 0:
                        _border[i - 1].sprite = typeCard[0];
                        _iconCard[i - 1].sprite = activeIconCard[i - 1];
                        break;
                    case 1:
                        _border[i - 1].sprite = typeCard[1];
                        _iconCard[i - 1].sprite = activeIconCard[i - 1];

                        break;
                    case 2:
                        _border[i - 1].sprite = typeCard[2];
                        _iconCard[i - 1].sprite = activeIconCard[i - 1];

                        break;
                    case 3:
                        _border[i - 1].sprite = typeCard[3];
                        _iconCard[i - 1].sprite = activeIconCard[i - 1];

                        break;
                }
            }
            remaining = remaining % div;
            div = div / 10;
        }
    }
    /// <summary>
    /// Ten decimal digits, most significant first, one per ship: 0 leaves the ship black, and 1 to
    /// 4 turn it white with the default skin or with Skin1 to Skin3. Skin2 also turns on the effect
    /// for ships 4 to 10, Skin3 for ships 1 to 3, and digits 5 to 9 leave the ship as reset.
    /// Example: 1000000023 gives ship 1 its default skin, ship 9 Skin1, and ship 10 Skin2 with its
    /// effect.
    /// </summary>
    void HandleListSpaceSHip(long listSpaceShip, ref List<Image> _listSpaceShip)
    {
        long div = 1000000000;
        long remaining = listSpaceShip;
        // Every ship is first set back to not owned, so a zero value shows none of a previous
        // profile's skins or effects.
        for (int i = 0; i < _listSpaceShip.Count; i++)
        {
            _listSpaceShip[i].color = Color.black;
            fxSkinShip[i].SetActive(false);
        }
        if (remaining == 0)
        {
            return;
        }
        // Ten iterations index skinSpaceShip, fxSkinShip and the ship list up to index 9, so each
        // of them needs ten entries.
        for (int i = 1; i <= 10; i++)
        {
            long digit = remaining / div;
            fxSkinShip[i - 1].SetActive(false);
            if(digit >= 0 && digit <= 4)
            {
                switch (digit)
                {
                    case 0:
                        _listSpaceShip[i - 1].color = Color.black;
                        break;
                    case 1:
                        _listSpaceShip[i - 1].color = Color.white;
                        _listSpaceShip[i - 1].sprite = skinSpaceShip[i - 1].defaultSkin;
                        break;
                    case 2:
                        _listSpaceShip[i - 1].color = Color.white;
                        _listSpaceShip[i - 1].sprite = skinSpaceShip[i - 1].Skin1;

                        break;
                    case 3:
                        _listSpaceShip[i - 1].color = Color.white;
                        _listSpaceShip[i - 1].sprite = skinSpaceShip[i - 1].Skin2;
                        if(i >=4 && i <=10)
                        {
                            fxSkinShip[i - 1].SetActive(true);
                        }
                        break;
                    case 4:
                        _listSpaceShip[i - 1].color = Color.white;
                        _listSpaceShip[i - 1].sprite = skinSpaceShip[i - 1].Skin3;
                        if (i <= 3)
                        {
                            fxSkinShip[i - 1].SetActive(true);
                        }
                        break;
                }
            }
            remaining = remaining % div;
            div = div / 10;
        }
    }
}
