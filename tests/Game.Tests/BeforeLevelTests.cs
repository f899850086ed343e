/*
 * Tests the popups shown before a level: the custom-item popup, the ship chooser, the
 * special-level popup and the name input. Click taps a button; ResetItems clears the static item
 * counts, flags and chosen types. Opened waits for the next scene load and returns its name.
 * BuyDialog and CustomItem build the popups with the sprites, animators and button images they
 * read. The tests follow how choosing, toggling and closing take item stock and give it back, and
 * which checks refuse a start.
 */
using System.Linq;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class BeforeLevelTests : EngineTest
    {
        static void Click(Button button)
        {
            // Taps through OnPointerClick with no event data rather than invoking onClick.
            button.OnPointerClick(null);
        }

        static void ResetItems()
        {
            // The ItemManager fields are static, so values left by an earlier test would change
            // the stock and refunds here.
            ItemManager.numPower = ItemManager.numSuper = ItemManager.numLife = ItemManager.numBoom = ItemManager.numShield = 0;
            ItemManager.powerUp = ItemManager.superPower = ItemManager.life = ItemManager.activeBoom = ItemManager.activeInvi = false;
            ItemManager.startShip = ItemManager.typeActiveBomb = ItemManager.typeActiveInvi = 0;
            ItemManager.isSpecialMode = false;
        }

        static string Opened()
        {
            string opened = null;
            // The handler records the first scene loaded after this point and is removed again
            // before returning.
            UnityAction<Scene, LoadSceneMode> onLoaded = (s, m) => opened = s.name;
            SceneManager.sceneLoaded += onLoaded;
            // If no scene loads within three seconds the result stays null.
            Host.RunUntil(() => opened != null, 3);
            SceneManager.sceneLoaded -= onLoaded;
            return opened;
        }

        static UIDialogBuyItem BuyDialog()
        {
            var dialog = new GameObject("Buy").AddComponent<UIDialogBuyItem>();
            dialog.listSprItem = Enumerable.Range(0, 14).Select(i => new Sprite()).ToList();
            dialog.gameObject.SetActive(false);
            return Host.Wire(dialog);
        }

        static UICustomItem CustomItem()
        {
            var popup = new GameObject("CustomItem").AddComponent<UICustomItem>();
            // Ship sprites are named ship0 to ship9, so a test can tell from the name which ship
            // the popup shows.
            popup.listSprSpace = Enumerable.Range(0, 10).Select(i => new Sprite { name = "ship" + i }).ToList();
            popup.animatorItem = Enumerable.Range(0, 6).Select(i => new GameObject().AddComponent<Animator>()).ToList();
            popup.btnClaim = new GameObject("Claim", typeof(Button));
            Host.Wire(popup);
            foreach (Button b in new[] { popup.btnBullet, popup.btnSuper, popup.btnHealth, popup.btnBomb, popup.btnShield, popup.btnSpaceship })
                b.gameObject.AddComponent<Image>();
            return popup;
        }

        [Fact]
        public void StartingWithChosenItemsAndShipChargesThemAndOpensTheLevel()
        {
            ResetItems();
            ItemManager.numPower = 2;
            ItemManager.rateRecommendPopup = 100;
            GameManager.levelScene = 3;
            DecodeData.Set(GAMESTATE.LEVEL, 3);
            DecodeData.Set(GAMESTATE.GOLD, 10000);
            PlayerPrefs.SetInt("NumSpaceship3", 2);
            BuyDialog();
            var chooser = Host.Wire(new GameObject("Ships").AddComponent<UIChooseSpaceship>(), 9);
            chooser.gameObject.SetActive(false);
            var popup = CustomItem();
            popup.Show(false);
            Host.Step();
            Assert.True(popup.lockQuest.activeSelf);
            // Nothing passed yet: the stored pass count 1 opens medium, whose star need refuses a start.
            Assert.True(popup.txtMode[1].activeSelf);
            Assert.True(popup.starRequire.activeSelf);

            // With two power-ups in stock, choosing one makes it active, saves 1 left and shows
            // x1.
            Click(popup.btnBullet);
            Assert.True(ItemManager.powerUp);
            Assert.Equal(1, PlayerPrefs.GetInt("NumPower"));
            Assert.Equal("x1", popup.txtBullet.text);

            // Out of stock, Super is bought with gold at the medium price 2000 * 1.3 rounded down to 500s.
            Click(popup.btnSuper);
            UIDialogBuyItem.Instance.OnClickYes();
            Assert.True(ItemManager.superPower);
            // 10000 gold minus the 2500 price leaves 7500.
            Assert.Equal(7500, DecodeData.Get(GAMESTATE.GOLD));

            Click(popup.btnSpaceship);
            Host.Step();
            Assert.Equal(1, PlayerPrefs.GetInt("NumSpaceship1"));
            // Button 1 picks start ship 2, which takes a copy from NumSpaceship3 (2 down to 1) and
            // shows sprite ship2, then the chooser closes.
            Click(chooser.btnSpaceship[1]);
            Assert.Equal(2, ItemManager.startShip);
            Assert.Equal(1, PlayerPrefs.GetInt("NumSpaceship3"));
            Assert.Equal("ship2", popup.imgSpaceship.sprite.name);
            Assert.False(chooser.gameObject.activeSelf);

            // Back steps down to mode 0, where no star need is shown, so the start goes through.
            Click(popup.btnBack);
            Assert.True(popup.txtMode[0].activeSelf);
            Assert.False(popup.starRequire.activeSelf);
            Click(popup.btnStart);
            Assert.False(popup.gameObject.activeSelf);
            // Starting records each chosen item and the ship in the RecordItem prefs, and a later
            // popup reads these as the last run's choice.
            Assert.True(DialogItemManager.check);
            Assert.Equal(1, PlayerPrefs.GetInt("RecordItemPowerUp"));
            Assert.Equal(1, PlayerPrefs.GetInt("RecordItemSuperPower"));
            Assert.Equal(2, PlayerPrefs.GetInt("RecordItemStartShip"));
            Assert.Equal("Loading", Opened());
        }

        [Fact]
        public void MediumWithoutStarsOrHardUnpassedRefusesAndCloseReturnsTheItems()
        {
            ResetItems();
            ItemManager.numBoom = 1;
            ItemManager.rateRecommendPopup = -1;
            GameManager.levelScene = 20;
            // Level 20's stored pass count is 2.
            DecodeData.Set(GAMESTATE.PASS_CAMPAIGN + 20, 2);
            var dialog = Host.Wire(Make<DialogConfirm>());
            var popup = CustomItem();
            popup.Show(false);
            Host.Step();
            // Passed twice: hard, at (20 / 4 + 1 + 1) * 10 + 0 = 70 stars.
            Assert.True(popup.txtMode[2].activeSelf);
            Assert.Equal("70", popup.txtRequire.text);
            Click(popup.btnStart);
            // Without 70 stars the start is refused with msg_not_enough_star and the popup stays
            // open.
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_not_enough_star), dialog.txtMessage.text);
            Assert.True(popup.gameObject.activeSelf);

            // Choosing the one bomb takes it from stock; close deselects it and saves NumBoom as 1
            // again.
            Click(popup.btnBomb);
            Assert.True(ItemManager.activeBoom);
            Assert.Equal(0, ItemManager.numBoom);
            Click(popup.btnClose);
            Assert.False(ItemManager.activeBoom);
            Assert.Equal(1, PlayerPrefs.GetInt("NumBoom"));
            Assert.False(popup.gameObject.activeSelf);
        }

        [Fact]
        public void ItemRefundsGiveBackWhatEachChoiceTook()
        {
            ResetItems();
            ItemManager.rateRecommendPopup = -1;
            GameManager.levelScene = 3;
            DecodeData.Set(GAMESTATE.VIP, 10);
            // The last run's thunder bomb is picked again as a basic one, free at VIP 10.
            ItemManager.typeActiveBomb = 1;
            PlayerPrefs.SetInt("RecordItemActiveBoom", 1);
            var popup = CustomItem();
            popup.Show(false);
            Host.Step();
            // The recorded bomb is chosen on show; close leaves 0 because at VIP 10 the bomb took
            // nothing from stock.
            Assert.True(ItemManager.activeBoom);
            Click(popup.btnClose);
            Assert.Equal(0, ItemManager.numBoom);
            popup.Show(false);
            // A fire shield tried in the event leaves its type behind; the shield picked below is still basic.
            ItemManager.typeActiveInvi = 2;
            // VIP 10 takes nothing for Super, Health, shield and bomb, so neither a toggle nor close gives any back.
            foreach (Button b in new[] { popup.btnSuper, popup.btnHealth, popup.btnShield, popup.btnBomb })
            {
                // Three taps per button end each item chosen.
                Click(b);
                Click(b);
                Click(b);
            }
            Click(popup.btnClose);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { ItemManager.numSuper, ItemManager.numLife, ItemManager.numShield, ItemManager.numBoom });

            // Thunder and ice take two each, and give two back on a variant tap or on close.
            DecodeData.Set(GAMESTATE.ITEM_BOMB_THUNDER, 1);
            DecodeData.Set(GAMESTATE.ITEM_SHIELD_ICE, 1);
            ItemManager.numBoom = ItemManager.numShield = 2;
            popup.Show(false);
            // Thunder takes 2 from a stock of 2, leaving 0; switching back to basic, variant 0,
            // returns both, and basic itself takes none at VIP 10.
            popup.SelectUniqueBomb(1);
            Assert.Equal(0, ItemManager.numBoom);
            popup.SelectUniqueBomb(0);
            Assert.Equal(2, ItemManager.numBoom);
            popup.SelectUniqueBomb(1);
            popup.SelectUniqueShield(1);
            Assert.Equal(0, ItemManager.numShield);
            // Close with thunder and ice active returns both pairs, so 2 and 2 are saved.
            Click(popup.btnClose);
            Assert.Equal(2, PlayerPrefs.GetInt("NumBoom"));
            Assert.Equal(2, PlayerPrefs.GetInt("NumShield"));
        }

        [Fact]
        public void ChoosingAnotherShipReturnsTheCopyOfTheFirst()
        {
            ResetItems();
            GameManager.levelScene = 3;
            PlayerPrefs.SetInt("NumSpaceship2", 1);
            PlayerPrefs.SetInt("NumSpaceship3", 1);
            var chooser = Host.Wire(new GameObject("Ships").AddComponent<UIChooseSpaceship>(), 9);
            chooser.gameObject.SetActive(false);
            var popup = CustomItem();
            popup.Show(false);
            Host.Step();
            Click(popup.btnSpaceship);
            Host.Step();
            // Button 0 picks start ship 1 and spends the one copy under NumSpaceship2.
            Click(chooser.btnSpaceship[0]);
            Assert.Equal(0, PlayerPrefs.GetInt("NumSpaceship2"));
            Click(popup.btnSpaceship);
            // Picking button 1 next gives that copy back and spends NumSpaceship3 instead, so only
            // the current start ship holds a copy.
            Click(chooser.btnSpaceship[1]);
            Assert.Equal(2, ItemManager.startShip);
            Assert.Equal(1, PlayerPrefs.GetInt("NumSpaceship2"));
            Assert.Equal(0, PlayerPrefs.GetInt("NumSpaceship3"));
        }

        static UILevelSpecial SpecialLevel()
        {
            var popup = Host.Wire(new GameObject("Special").AddComponent<UILevelSpecial>(), 22);
            foreach (Button b in new[] { popup.btnBullet, popup.btnSuper, popup.btnHealth, popup.btnBomb, popup.btnShield })
                b.gameObject.AddComponent<Image>();
            popup.disableShip.SetActive(false);
            popup.skinQuest.SetActive(false);
            return popup;
        }

        [Fact]
        public void SpecialLevelHidesUnusedSkinSlotsAndStartsOnlyWithItsShip()
        {
            ResetItems();
            var dialog = Host.Wire(Make<DialogConfirm>());
            var popup = SpecialLevel();
            // For level 10 only the first skin slot is in use, and the item label reads x2.
            popup.Show(10);
            Host.Step();
            Assert.True(popup.objRequireSkin1.activeSelf);
            Assert.False(popup.objRequireSkin2.activeSelf);
            Assert.False(popup.objRequireSkin3.activeSelf);
            Assert.Equal("x2", popup.txtItem.text);

            // Ship 10 not owned: start offers the Upgrade scene instead.
            Click(popup.btnStart);
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.txt_must_have_ship), dialog.txtMessage.text);
            // Accepting the dialog records ship 10 as the recommended ship and opens Upgrade.
            Click(dialog.btnYes);
            Assert.Equal(10, ItemManager.shipRecommend);
            Assert.Equal("Upgrade", Opened());

            popup = SpecialLevel();
            // Owning ship 2 under its new prefs key lets level 2 start.
            DecodeData.Set(UpgradeWP.GetSpaceShipPrefsNew(2), 1);
            popup.Show(2);
            Host.Step();
            Assert.True(popup.objRequireSkin2.activeSelf);
            Assert.False(popup.objRequireSkin3.activeSelf);
            Click(popup.btnStart);
            // The start turns on special mode with level 2 and no special skin, then opens
            // Loading.
            Assert.True(ItemManager.isSpecialMode);
            Assert.Equal(2, ItemManager.levelSpecial);
            Assert.False(ItemManager.isSpecialSkin);
            Assert.Equal("Loading", Opened());
        }

        [Fact]
        public void SpecialLevelRefundsTheActiveVariantWhicheverIsTappedOrOnClose()
        {
            ResetItems();
            DecodeData.Set(GAMESTATE.ITEM_BOMB_THUNDER, 1);
            DecodeData.Set(GAMESTATE.ITEM_SHIELD_ICE, 1);
            DecodeData.Set(UpgradeWP.GetSpaceShipPrefsNew(2), 1);
            Make<UIGameplay>();
            var popup = SpecialLevel();
            popup.Show(2);
            Host.Step();
            ItemManager.numBoom = ItemManager.numShield = 2;
            // Each variant tap swaps: thunder or ice takes two and choosing basic back returns
            // them, so the stock ends where it began.
            popup.SelectUniqueBomb(1);
            popup.SelectUniqueBomb(0);
            popup.SelectUniqueShield(1);
            popup.SelectUniqueShield(0);
            Assert.Equal(2, ItemManager.numBoom);
            Assert.Equal(2, ItemManager.numShield);

            // Closed over gameplay, thunder and ice each give their two back before Home opens.
            popup.SelectUniqueBomb(1);
            popup.SelectUniqueShield(1);
            Click(popup.btnClose);
            Assert.Equal(2, PlayerPrefs.GetInt("NumBoom"));
            Assert.Equal(2, PlayerPrefs.GetInt("NumShield"));
            Assert.Equal("Home", Opened());
        }

        [Fact]
        public void InputNameRefusesShortNamesAndStoresAGoodOne()
        {
            var popup = Host.Wire(Make<UIInputName>());
            bool ok = false;
            popup.Show(() => ok = true);
            Host.Step();
            // While the popup is shown, shop clicks are blocked.
            Assert.False(ItemManager.allowClickShop);

            // An empty name and a three-letter name each set their own error, keep the popup open
            // and do not call back.
            popup.inputName.text = "";
            Click(popup.btnOk);
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_your_name_must_enter_first), popup.txtError.text);
            popup.inputName.text = "Ann";
            Click(popup.btnOk);
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_name_have_at_least_4), popup.txtError.text);
            Assert.True(popup.gameObject.activeSelf);
            Assert.False(ok);

            // Five letters pass: the error clears, the name is stored in NameUser and
            // GAMESTATE.name, and a 10-character user id is made and saved as currentID. The popup
            // then closes and the callback runs.
            popup.inputName.text = "Annie";
            Click(popup.btnOk);
            Assert.Equal("", popup.txtError.text);
            Assert.Equal("Annie", PlayerPrefs.GetString("NameUser"));
            Assert.Equal("Annie", GAMESTATE.name);
            Assert.Equal(10, GAMESTATE.user_id.Length);
            Assert.Equal(GAMESTATE.user_id, PlayerPrefs.GetString("currentID"));
            Assert.False(popup.gameObject.activeSelf);
            Assert.True(ok);
        }
    }
}
