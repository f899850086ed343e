/*
 * Tests the in-app shop dialog's tab switching and store prices, its rewarded-video free gold with
 * a cooldown, and gold-bought cards. OpenShop wires the dialog and gives its sub-pack objects
 * RectTransforms. Prices come from the store that ShopTests.OpenStore starts, so this file shares
 * that helper and its FakeStore. The card tests store a card's owned level under its id plus "DC"
 * and check gold before and after a purchase.
 */
using System;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// The shop dialog's tabs and free gold, the cards.
    public class ShopDialogTests : EngineTest
    {
        static DialogInapp OpenShop()
        {
            var shop = Host.Wire(Make<DialogInapp>());
            foreach (GameObject pack in new[] { shop.packSubGold, shop.packSubCrystal, shop.packSubLegendary })
                pack.AddComponent<RectTransform>();
            return shop;
        }

        [Fact]
        public void EachTabShowsItsPacksWithTheStorePrices()
        {
            var store = ShopTests.OpenStore("gold4000", "crystal20");
            store.SetPrice("gold4000", "$0.99");
            store.SetPrice("crystal20", "$1.99");
            var shop = OpenShop();
            var groups = new[] { shop.groupCoins, shop.groupPacks, shop.groupItems, shop.groupCrystal };
            var tabs = new[] { shop.imgGold, shop.imgPack, shop.imgItem, shop.imgCrystal };
            // Every group is hidden first, so a group found active after Show was activated by
            // Show.
            foreach (GameObject group in groups)
                group.SetActive(false);
            var gold = ShopTests.Pack(4000, "gold4000", shop.groupCoins.transform);
            var crystal = ShopTests.Pack(110, "crystal20", shop.groupCrystal.transform);
            Host.Step();

            for (int tab = 0; tab < 4; tab++)
            {
                shop.Show(tab);
                for (int i = 0; i < 4; i++)
                {
                    Assert.Equal(i == tab, groups[i].activeSelf);
                    Assert.Same(i == tab ? shop.sprSelect : shop.sprUnSelect, tabs[i].sprite);
                }
                Host.Step();
                // After the gold tab is shown, the gold pack has its price while the crystal
                // pack's text is still empty. The crystal price appears only after its own tab has
                // been shown.
                if (tab == 0)
                {
                    Assert.Equal("$0.99", gold.coinText.text);
                    Assert.Equal("", crystal.coinText.text);
                }
            }
            Assert.Equal("$1.99", crystal.coinText.text);
        }

        [Fact]
        public void FreeGoldVideoPaysOnceThenIsRefusedDuringItsCooldown()
        {
            Host.Wire(Make<DialogConfirm>());
            Make<IronSourceManager>();
            var shop = OpenShop();
            // The listener is added here so that a pointer click on the button reaches
            // ClickFreeGold.
            shop.btnFreeGold.onClick.AddListener(shop.ClickFreeGold);
            Host.Step();
            shop.Show(0);
            Assert.True(shop.btnFreeGold.interactable);
            Assert.Equal("300", shop.txtContentFreeGold.text);

            IronSource.Agent.rewardedVideoReady = true;
            shop.btnFreeGold.OnPointerClick(null);
            // A ready video and 35 frames give the video flow time to complete and pay the 300
            // gold.
            Host.Run(35);
            Assert.Equal(300, DecodeData.Get(GAMESTATE.GOLD));
            Assert.False(shop.btnFreeGold.interactable);
            // The cooldown end is saved as DateTime.ToBinary text. About 600 seconds remain, shown
            // as 00:10:xx or 00:09:xx depending on timing.
            var cooldown = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("CountDownFreeGold"))) - TimeFromToGoogle.Instance.Now();
            Assert.InRange(cooldown.TotalSeconds, 595, 600);
            Assert.Matches("^00:(09|10):\\d\\d$", shop.txtCountVideo.text);

            IronSource.Agent.rewardedVideoReady = true;
            shop.btnFreeGold.OnPointerClick(null);
            Host.Run(35);
            Assert.Equal(300, DecodeData.Get(GAMESTATE.GOLD));
            // During the cooldown no gold is paid and the ready flag stays set, so no video was
            // consumed.
            Assert.True(IronSource.Agent.rewardedVideoReady);

            Host.Run(600, 0.5f);
            Assert.True(shop.btnFreeGold.interactable);
            // Once the frames have run the button is enabled again and the countdown text is
            // cleared.
            Assert.Equal("", shop.txtCountVideo.text);
        }

        /// <summary>
        /// Builds a card with a Button and a child Text label before wiring. Its id, type, cost and
        /// star requirement are set afterwards.
        /// </summary>
        static BuyCardManager Card(int typeCard, int cost, int requireStar)
        {
            var card = Make<BuyCardManager>();
            card.gameObject.AddComponent<Button>();
            var label = new GameObject("label").AddComponent<Text>();
            label.transform.SetParent(card.transform, false);
            Host.Wire(card);
            card.idCard = "CardDamage";
            card.typeCard = typeCard;
            card.cost = cost;
            card.requireStar = requireStar;
            return card;
        }

        [Fact]
        public void CardCountsAsOwnedOnceItsStoredLevelReachesItsType()
        {
            var confirm = Host.Wire(Make<DialogConfirm>());
            // Stored level 1 makes the type-1 card count as owned: that card hides and shows its
            // "have this" marker.
            DecodeData.Set("CardDamageDC", 1);
            DecodeData.Set(GAMESTATE.GOLD, 1000);
            var owned = Card(1, 500, 0);
            var silver = Card(2, 1000, 0);
            var gold = Card(3, 1000, 3);
            Host.Step();
            Assert.False(owned.gameObject.activeSelf);
            Assert.True(owned.txtHaveThis.activeSelf);
            Assert.Equal("1,000", silver.GetComponentInChildren<Text>().text);
            Assert.False(silver.txtHaveThis.activeSelf);
            Assert.Contains("3", gold.txtRequire.text);

            gold.GetComponent<Button>().OnPointerClick(null);
            // The three-star card is refused with msg_require for 3 stars, and no gold is taken.
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_require, 3), confirm.txtMessage.text);
            Assert.Equal(1000, DecodeData.Get(GAMESTATE.GOLD));
            confirm.Hide();

            silver.GetComponent<Button>().OnPointerClick(null);
            // The silver card costs all 1000 gold and raises the stored level to 2, after which it
            // counts as owned.
            Assert.Equal(0, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(2, DecodeData.Get("CardDamageDC"));
            Assert.False(silver.gameObject.activeSelf);
            Assert.True(silver.txtHaveThis.activeSelf);
        }
    }
}
