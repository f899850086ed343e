/*
 * Covers in-app packs, one-time offers, the best sale, subscriptions, the PvP sale, the gold item
 * shop and the buy-item popup. The constructor clears remote config defaults and the power
 * counters so each test starts from the same state. OpenStore creates an InAppManager with the
 * product list and returns FakeStore.current after one frame, and Pack builds a priced button
 * under an optional parent. Each test sets prices and whether the store pays, clicks, then checks
 * DecodeData and PlayerPrefs for what was granted.
 */
using System.Collections.Generic;
using Firebase.RemoteConfig;
using Localization;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// Shop packs, subscriptions and the PvP sale, the gold item shop.
    public class ShopTests : EngineTest
    {
        public ShopTests()
        {
            // Empty defaults make every remote key fall back unless a test sets it.
            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object>());
            ItemManager.numPower = ItemManager.numSuper = 0;
        }

        /// Starts the store with these products, as the scene's InAppManager lists them.
        internal static FakeStore OpenStore(params string[] skus)
        {
            Make<InAppManager>().consumableSkus = skus;
            // The store becomes available only after a frame, so FakeStore.current is read after
            // Step.
            Host.Step();
            return FakeStore.current;
        }

        internal static InappButton Pack(int coin, string sku, Transform parent = null)
        {
            var pack = Host.Wire(Make<InappButton>());
            pack.transform.SetParent(parent, false);
            pack.coin = coin;
            pack.sku = sku;
            // The "default" text stays for any SKU the store does not list, as the unlisted pack
            // shows.
            pack.priceText = "default";
            pack.oneTimeOffer.SetActive(false);
            return pack;
        }

        static string Text(string key, object value = null)
        {
            return LocalizationManager.Instance.GetLocalizedValue(key, value);
        }

        [Fact]
        public void ShopPackShowsTheStorePriceAndGrantsItsGoldOrCrystalOnlyWhenPaid()
        {
            var confirm = Host.Wire(Make<DialogConfirm>());
            var store = OpenStore("gold4000", "crystal100x2");
            store.SetPrice("gold4000", "$0.99");
            store.SetPrice("crystal100x2", "$4.99");
            // With x2Crystal set, the "crystal100" pack shows the price of crystal100x2 and 100 as
            // its doubled amount, and buying it grants 100 crystals.
            PlayerPrefs.SetInt("x2Crystal", 1);
            var gold = Pack(4000, "gold4000");
            var crystal = Pack(109, "crystal100");
            var unlisted = Pack(13000, "gold13000");
            Host.Step();
            Assert.Equal("$0.99", gold.coinText.text);
            Assert.Equal("$4.99", crystal.coinText.text);
            Assert.Equal("100", crystal.txtCoinX2.text);
            Assert.Equal("default", unlisted.coinText.text);

            gold.OnMouseUpAsButton();
            crystal.OnMouseUpAsButton();
            Assert.Equal(0, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(0, DecodeData.Get(GAMESTATE.CRYSTAl));
            // The store does not pay yet, so neither purchase grants anything and the payment-fail
            // message is shown.
            Assert.Equal(Text(LocalizationKey.msg_payment_fail), confirm.txtMessage.text);

            store.pays = true;
            // The unlisted SKU grants nothing even though the store now pays: gold ends at exactly
            // the 4000 of the listed gold pack.
            unlisted.OnMouseUpAsButton();
            gold.OnMouseUpAsButton();
            crystal.OnMouseUpAsButton();
            Host.Step();
            Assert.Equal(4000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(100, DecodeData.Get(GAMESTATE.CRYSTAl));
        }

        [Fact]
        public void OneTimeOfferIsBoughtOnceThenThePackSellsItsPlainProduct()
        {
            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> { { "active_one_time_offer", true } });
            var store = OpenStore("crystal240", "crystal240x2", "crfojil312c1eruqg");
            store.SetPrice("crystal240", "$9.99");
            store.SetPrice("crystal240x2", "$19.99");
            store.SetPrice("crfojil312c1eruqg", "$9.99");
            store.pays = true;
            var pack = Pack(108, "crystal240");
            Host.Step();
            // The offer shows 240 crystals at the price of crystal240x2offer.
            Assert.True(pack.oneTimeOffer.activeSelf);
            Assert.Equal("240", pack.txtValueOffer.text);
            Assert.Equal("$9.99", pack.txtPriceOffer.text);

            pack.OnMouseUpAsButton();
            Assert.Equal(240, DecodeData.Get(GAMESTATE.CRYSTAl));
            // Buying the offer grants 240 and records it as bought for pack 108. The pack keeps
            // its plain SKU, and the shown offer value drops to 120.
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetOneTimeOffer(108));
            Assert.Equal("crystal240", pack.sku);
            Assert.Equal("120", pack.txtValueOffer.text);

            pack.OnMouseUpAsButton();
            // The second purchase sells the plain product: 360 - 240 = 120 more crystals.
            Assert.Equal(360, DecodeData.Get(GAMESTATE.CRYSTAl));
        }

        [Fact]
        public void BestSaleShowsStoreOrDefaultPricesAndSellsOnlyItsSaleProduct()
        {
            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> { { "type_best_sale_crystal", 7 } });
            var store = OpenStore("crystal2499", "crystal7bestsale", "ticket3bestsale");
            store.SetPrice("crystal2499", "$24.99");
            var sale = Host.Wire(Make<BestSaleInShop>());
            Host.Step();
            Assert.Equal("$24.99", sale.txtCostNormal.text);
            // The normal price comes from the store. The sale price is the default text because
            // crystal7bestsale has no store price yet.
            Assert.Equal("9.99$", sale.txtCostSale.text);
            Assert.Equal("160", sale.txtValue.text);

            store.pays = true;
            sale.ClickBuy();
            // While the sale product has no store price, buying grants nothing even though the
            // store pays.
            Assert.Equal(0, DecodeData.Get(GAMESTATE.CRYSTAl));

            store.SetPrice("crystal7bestsale", "$9.99");
            sale.ClickBuy();
            Assert.Equal(160, DecodeData.Get(GAMESTATE.CRYSTAl));

            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> { { "type_best_sale_crystal", 3 } });
            var tickets = Host.Wire(Make<BestSaleInShop>());
            tickets.type = 3;
            tickets.skuBestSale = "ticket3bestsale";
            store.SetPrice("ticket3bestsale", "$9.99");
            tickets.ClickBuy();
            // The ticket sale grants 20 mini-ship tickets.
            Assert.Equal(20, Singleton<ItemManager>.Instance.GetTicketMiniship());
        }

        [Fact]
        public void SubscriptionShowsTheRemoteTierAndStartsOnlyWhenPaid()
        {
            var confirm = Host.Wire(Make<DialogConfirm>());
            var rewards = Host.Wire(Make<UIRewardAll>(), 5);
            Host.Wire(Make<Giftcontrol>());
            var store = OpenStore("golden_sub");
            store.SetPrice("golden_sub", "$4.99");
            var popup = Host.Wire(Make<UiSubscription>());
            popup.skuGolden = "golden_sub";
            popup.skuCrystal = "crystal_sub";
            // This is set after the popup is created but before Show, which reads the tier.
            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> { { "subscription_controller", 1 } });

            popup.Show(SubscriptionState.GoldenSubscription);
            Host.Step();
            Assert.Equal("20,000", popup.txtOneTimeGold.text);
            Assert.Equal("8,000", popup.txtDailyGold.text);
            // Tier 1 golden subscription: 20,000 up front plus 10 days × 8,000 daily gives 100,000
            // in total.
            Assert.Equal("100,000", popup.txtTotalGold.text);
            Assert.Equal("X20", popup.txtTotalPower.text);
            Assert.Equal(Text("txt_total", 10), popup.txtTotalDay1.text);
            Assert.Equal("$4.99", popup.priceSubscription.text);

            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> { { "subscription_controller", 5 } });
            popup.Show(SubscriptionState.CrystalSubcription);
            Assert.Equal("15", popup.txtDailyCrystal.text);
            Assert.Equal("130", popup.txtTotalCrystal.text);
            // The crystal SKU is not in the store, so its price falls back to the "10$" text.
            Assert.Equal("10$", popup.priceSubscription.text);

            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> { { "subscription_controller", 1 } });
            popup.Show(SubscriptionState.GoldenSubscription);
            popup.btnBuy.OnPointerClick(null);
            // Without payment the subscription flag stays 0 and the payment-fail message is shown.
            Assert.Equal(0, PlayerPrefs.GetInt("Golden_Subscription"));
            Assert.Equal(Text(LocalizationKey.msg_payment_fail), confirm.txtMessage.text);

            store.pays = true;
            popup.Show(SubscriptionState.GoldenSubscription);
            popup.btnBuy.OnPointerClick(null);
            Assert.Equal(1, PlayerPrefs.GetInt("Golden_Subscription"));
            // Paying starts the subscription: 20,000 up front plus the first day's 8,000 gives
            // 28,000. The reward panel shows the sum and the popup closes.
            Assert.Equal(28000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(2, PlayerPrefs.GetInt("NumPower"));
            Assert.Equal("x28,000", rewards.txtItems[0].text);
            Assert.False(popup.gameObject.activeSelf);

            // One day, 86400 seconds, is added to the clock. A new ClientSubscriptionManager then
            // pays another 8,000, bringing the total to 36,000.
            Time.realtimeSinceStartup += 86400;
            Make<ClientSubscriptionManager>();
            Host.Step();
            Assert.Equal(36000, DecodeData.Get(GAMESTATE.GOLD));
        }

        [Fact]
        public void ClosedSubscriptionPopupRunsItsCloseActionOnce()
        {
            OpenStore("golden_sub");
            var popup = Host.Wire(Make<UiSubscription>());
            popup.skuGolden = "golden_sub";
            int closed = 0;
            popup.Show(SubscriptionState.GoldenSubscription, () => closed++);
            Host.Step();
            popup.btnClose.onClick.Invoke();
            // The object is destroyed after closing, and the close action is still expected to
            // have run once.
            Object.Destroy(popup.gameObject);
            Host.Step();
            Assert.Equal(1, closed);
        }

        [Fact]
        public void PvPSaleSellsThePackOfTheTournamentLeague()
        {
            Host.Wire(Make<UIMultiplayer>());
            Host.Wire(Make<DialogConfirm>());
            ItemManager.combatPower = 1500;
            // With combatPower 1500, between the first two thresholds, the sale picks the second
            // SKU.
            Host.Wire(Make<UIPVPReward>(), 5).combatList = new float[] { 1000, 2000, 3000, 4000 };
            var store = OpenStore("pvp1", "pvp2", "pvp3");
            store.SetPrice("pvp2", "$1.99");
            var sale = Host.Wire(Make<UIPVPSale>());
            sale.listSku = new[] { "pvp1", "pvp2", "pvp3" };
            sale.costDefault = new[] { "0.99$", "1.99$", "2.99$" };
            sale.numMatch = new[] { 5, 10, 20 };

            sale.Show();
            Assert.Equal("pvp2", sale.skuCurrent);
            Assert.Equal("$1.99", sale.txtCost.text);
            Assert.Equal(Text(LocalizationKey.txt_next_pvp_match, 10), sale.txtNumMatch.text);

            ItemManager.tournamentLeague = 7;
            sale.Show();
            Assert.Equal("pvp3", sale.skuCurrent);
            // With tournamentLeague 7 the sale moves to the third SKU, whose price is the default
            // text because the store has none yet.
            Assert.Equal("2.99$", sale.txtCost.text);

            store.SetPrice("pvp3", "$2.99");
            store.pays = true;
            sale.ClickBuy();
            // Buying grants the third pack's 20 doubled-reward matches and turns on the
            // multiplayer screen's x2 marker.
            Assert.Equal(20, PlayerPrefs.GetInt("PvPMatchX2"));
            Assert.True(UIMultiplayer.instance.x2Reward.activeSelf);
        }

        [Fact]
        public void ItemShopChargesGoldOnlyWhenThereIsEnoughAndSavesTheCount()
        {
            DecodeData.Set(GAMESTATE.GOLD, 1500);
            var shop = Host.Wire(Make<ItemController>());
            Host.Step();

            shop.btnPower.OnMouseUpAsButton();
            // Power costs 1000: 1500 - 1000 leaves 500, and the count is saved to PlayerPrefs.
            Assert.Equal(500, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(1, PlayerPrefs.GetInt("NumPower"));
            Assert.Equal("X1", shop.power.text);

            shop.btnSuper.OnMouseUpAsButton();
            // The super item is not bought with 500 gold left, so gold and the count stay
            // unchanged.
            Assert.Equal(500, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(0, ItemManager.numSuper);

            shop.btnSpaceship2.OnMouseUpAsButton();
            // Spaceship 2 costs the remaining 500 gold.
            Assert.Equal(0, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(1, PlayerPrefs.GetInt("NumSpaceship2"));
            Assert.Equal("X1", shop.spaceShip2.text);
        }

        [Fact]
        public void BuyItemPopupShowsEachShortfallAndCoversMissingGoldWithCrystals()
        {
            var rewards = Host.Wire(Make<UIRewardAll>(), 5);
            var popup = Host.Wire(Make<UIDialogBuyItem>());
            // Four shortfall sprites, indexed by the TypeEnough value.
            popup.listSprEnough = new List<Sprite> { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            popup.listSprItem = new List<Sprite> { new Sprite() };
            var texts = new Dictionary<TypeEnough, string>
            {
                { TypeEnough.CRYSTAL, LocalizationKey.msg_not_enough_crystal },
                { TypeEnough.TICKET, LocalizationKey.txt_not_enough_drone_ticket_unlock },
                { TypeEnough.PIECE, LocalizationKey.txt_not_enough_legend_piece_upgrade },
            };
            foreach (var shortfall in texts)
            {
                popup.ShowEnough(shortfall.Key, 20, 0, null);
                Assert.Equal(Text(shortfall.Value), popup.txtContent.text);
                Assert.Equal("x20", popup.txtValueItem.text);
                Assert.Same(popup.listSprEnough[(int)shortfall.Key], popup.imgItem.sprite);
                Assert.True(popup.txtBuyNow.activeSelf);
                // A shortfall popup shows "buy now" instead of a gold price.
                Assert.False(popup.txtGold.gameObject.activeSelf);
            }

            DecodeData.Set(GAMESTATE.GOLD, 1000);
            DecodeData.Set(GAMESTATE.CRYSTAl, 4);
            popup.CallShowGoldEnough(1450);
            Assert.Equal(Text(LocalizationKey.msg_not_enough_gold), popup.txtContent.text);
            // Gold 1000 against a need of 1450 leaves 450 missing, covered for 5 crystals. Only 4
            // crystals are held, so buying is disabled.
            Assert.Equal("450", popup.txtValueItem.text);
            Assert.Equal("x5", popup.txtGold.text);
            Assert.False(popup.txtBuyNow.activeSelf);
            Assert.False(popup.btnBuy.interactable);

            // A plain item popup after a shortfall can be bought and shows its price again.
            popup.Show(0, 1000, null);
            Assert.True(popup.btnBuy.interactable);
            popup.ShowEnough(TypeEnough.PIECE, 20, 0, null);
            // Showing a plain item again after a shortfall restores the price text and icon and
            // hides "buy now".
            popup.Show(0, 1000, null);
            Assert.Equal("1,000", popup.txtGold.text);
            Assert.True(popup.txtGold.gameObject.activeSelf);
            Assert.True(popup.iconBuy.gameObject.activeSelf);
            Assert.False(popup.txtBuyNow.activeSelf);

            DecodeData.Set(GAMESTATE.CRYSTAl, 20);
            popup.CallShowGoldEnough(1450);
            Assert.True(popup.btnBuy.interactable);
            popup.OnClickYes();
            Assert.Equal(15, DecodeData.Get(GAMESTATE.CRYSTAl));
            Assert.Equal(1450, DecodeData.Get(GAMESTATE.GOLD));
            // With 20 crystals the purchase goes through: 5 crystals are spent (20 to 15), gold
            // rises by the missing 450 to 1450, and the reward panel shows x450.
            Assert.Equal("x450", rewards.txtItems[0].text);
        }
    }
}
