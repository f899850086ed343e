/*
 * Tests the drone upgrade and unlock screen, the drone mission result and the revive offer. The
 * drone tests keep tickets, pieces and drone levels in Singleton<ItemManager> and gold in
 * DecodeData. They press buttons through Click and check both the screen texts and the stored
 * values. The mission test rebuilds the result screen after each Host.Reset, and its gold, tickets
 * and passes keep adding up across those resets. The revive test opens the offer through real
 * deaths in BattleScene, reads the buttons, prices and countdown, and sets a static back at the
 * end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DroneAndReviveTests : EngineTest
    {
        /// <summary>
        /// Calls the button's pointer-click handler with no event data, as a tap would, so tests
        /// can press buttons without an input system.
        /// </summary>
        static void Click(Button button)
        {
            button.OnPointerClick(null);
        }

        [Fact]
        public void UpgradingADroneChargesItsPriceAndRaisesItsLevel()
        {
            Host.Wire(Make<UIRewardAll>());
            Host.Wire(Make<IconPickUpgrade>());
            // currentIndexMini 2 selects drone 3, the one SetMiniShip(3) makes owned. Its owned
            // marker is unlockShip[2], and imgIndexShip3 shows its level.
            Make<UIUpgradeShip>().currentIndexMini = 2;
            var screen = new GameObject("Drones").AddComponent<UIMiniShip>();
            // Ten images are supplied before wiring because the upgrade writes sprActive into
            // them, starting at index 0 for level 1.
            screen.imgIndexShip3 = Enumerable.Range(0, 10).Select(i => new GameObject().AddComponent<Image>()).ToList();
            Host.Wire(screen, 8);
            Singleton<ItemManager>.Instance.SetMiniShip(3);
            Singleton<ItemManager>.Instance.SetTicketMiniship(10);
            DecodeData.Set(GAMESTATE.GOLD, 10000);
            Host.Step();
            // At level 0 the ticket upgrade costs 3 tickets plus 3,000 gold. The click below takes
            // both: 10 - 3 = 7 tickets and 10,000 - 3,000 = 7,000 gold.
            Assert.Equal("3", screen.txtUpgradeTicket.text);
            Assert.Equal("3,000", screen.txtUpgradeGold.text);
            Assert.True(screen.unlockShip[2].activeSelf);
            Assert.False(screen.unlockShip[0].activeSelf);

            Click(screen.btnUpgradeTicket);
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetPowerMiniShip(3));
            Assert.Equal(7, Singleton<ItemManager>.Instance.GetTicketMiniship());
            Assert.Equal(7000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(screen.sprActive, screen.imgIndexShip3[0].sprite);
            // While the effect plays a second click pays nothing.
            Click(screen.btnUpgradeTicket);
            Assert.Equal(7, Singleton<ItemManager>.Instance.GetTicketMiniship());
            // Once the 1.1-second effect has played, one added piece pays for level 2 and leaves
            // gold at 7,000.
            Host.Run(1.1f);
            Singleton<ItemManager>.Instance.AddPiece(3);
            Click(screen.btnUpgradePiece);
            Assert.Equal(2, Singleton<ItemManager>.Instance.GetPowerMiniShip(3));
            Assert.Equal(0, Singleton<ItemManager>.Instance.GetPiece());
            Assert.Equal(7000, DecodeData.Get(GAMESTATE.GOLD));
        }

        [Fact]
        public void UnlockShowsTheEarlierDroneNeededAndTakesTicketsAndGold()
        {
            Host.Wire(Make<UIRewardAll>());
            Host.Wire(Make<IconPickUpgrade>());
            var buy = Host.Wire(Make<UIDialogBuyItem>());
            buy.listSprEnough = Enumerable.Range(0, 4).Select(i => new Sprite()).ToList();
            buy.gameObject.SetActive(false);
            // Index 1 is drone 2, which shows its requirement for the earlier drone and needs 20
            // tickets; 15 are held.
            Make<UIUpgradeShip>().currentIndexMini = 1;
            var screen = Host.Wire(new GameObject("Drones").AddComponent<UIMiniShip>(), 8);
            Singleton<ItemManager>.Instance.SetTicketMiniship(15);
            DecodeData.Set(GAMESTATE.GOLD, 5000);
            Host.Step();
            Assert.True(screen.requireUnlockObj.activeSelf);
            Assert.Equal("15/20", screen.txtTicket.text);

            // With 15 of 20 tickets, the click opens the buy dialog for the 5 missing tickets and
            // unlocks nothing.
            Click(screen.btnUnlockTicket);
            Assert.True(buy.gameObject.activeSelf);
            Assert.Equal("x5", buy.txtValueItem.text);
            Assert.Equal(0, Singleton<ItemManager>.Instance.GetMiniShip(2));

            // After the ticket store is raised, the same click unlocks drone 2 and leaves 0
            // tickets and 0 of the 5,000 gold. It also hides the unlock button.
            Singleton<ItemManager>.Instance.SetTicketMiniship(5);
            Click(screen.btnUnlockTicket);
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetMiniShip(2));
            Assert.Equal(0, Singleton<ItemManager>.Instance.GetTicketMiniship());
            Assert.Equal(0, DecodeData.Get(GAMESTATE.GOLD));
            Assert.False(screen.btnUnlockTicket.gameObject.activeSelf);
            // The unlock is also recorded as 1 in entry 8 of the achievement counters.
            Assert.Equal(1, Singleton<AchivermentManager>.Instance.DataPerform()[8]);
        }

        /// <summary>
        /// Builds the mission result screen over a fresh GameManager. isWinSpecialMode decides
        /// whether the run counts as won. UIRewardAll is given 57 empty sprites.
        /// </summary>
        static UIEndDroneSpecial DroneResult(bool win)
        {
            var game = Make<GameManager>();
            game.trapManager = Make<TrapManager>();
            game.isWinSpecialMode = win;
            Host.Wire(Make<UIGameplay>());
            Host.Wire(Make<UIRewardAll>()).sprItems = new Sprite[57];
            return Host.Wire(Make<UIEndDroneSpecial>(), 8);
        }

        [Fact]
        public void DroneMissionPaysTheFirstClearRewardOnceThenTheSmallOne()
        {
            // These two statics are not set again after the resets below, so the test stays on
            // level 2 and only changes the mode.
            ItemManager.levelDroneSpecial = 2;
            ItemManager.droneSpecialMode = 0;
            var result = DroneResult(true);
            Host.Step();
            // Level 2, mode 0: 3,000 coins and 1 + 0 tickets, once.
            Assert.Equal(3000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetTicketMiniship());
            Assert.Equal("3,000", result.txtAward.text);
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetPassDroneSpecial(2));
            Assert.True(result.objDrone[1].activeSelf);

            // Host.Reset clears the scene but keeps the stored gold and passes. The balance
            // therefore grows from 3,000 to 3,700 and then to 9,700 over the results.
            Host.Reset();
            result = DroneResult(true);
            Host.Step();
            // A repeat of mode 0: 500 + 100 * 2 + 500 * 0 = 700 coins, no tickets.
            Assert.Equal(3700, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetTicketMiniship());
            Assert.Equal("700", result.txtAward.text);

            // Mode 1 is next: 6,000 coins; mode 2 of level 2 pays its 2 crystals.
            Host.Reset();
            ItemManager.droneSpecialMode = 1;
            // The first clear of mode 1 adds 6,000: 3,700 + 6,000 = 9,700.
            DroneResult(true);
            Host.Step();
            Assert.Equal(9700, DecodeData.Get(GAMESTATE.GOLD));
            Host.Reset();
            ItemManager.droneSpecialMode = 2;
            result = DroneResult(true);
            Host.Step();
            Assert.Equal(2, DecodeData.Get(GAMESTATE.CRYSTAl));
            Assert.Equal("x2", result.txtAward.text);
            // The pass value rises with each new mode cleared on level 2: 1 after mode 0 and 3
            // after mode 2.
            Assert.Equal(3, Singleton<ItemManager>.Instance.GetPassDroneSpecial(2));

            Host.Reset();
            // A loss pays 0, turns on lightDead and leaves the pass value at 3.
            result = DroneResult(false);
            Host.Step();
            Assert.Equal("0", result.txtAward.text);
            Assert.True(result.lightDead.activeSelf);
            Assert.Equal(3, Singleton<ItemManager>.Instance.GetPassDroneSpecial(2));
        }

        /// <summary>
        /// Builds the revive panel inactive and registers it as UIGameplay's dialogSaveMe, so that
        /// a player death can open it. The panel gets a countdown child. All four revive buttons
        /// are then hidden, so the test sees only the ones the panel turns on itself.
        /// </summary>
        static UISaveMe SaveMe()
        {
            var gameplay = Host.Wire(Make<UIGameplay>());
            var go = new GameObject("SaveMe");
            go.SetActive(false);
            var panel = go.AddComponent<UISaveMe>();
            gameplay.dialogSaveMe = panel.gameObject;
            panel.obCountSave = new GameObject("Count");
            panel.obCountSave.transform.SetParent(panel.transform);
            panel.countDownNumber = Host.Wire(panel.obCountSave.AddComponent<CountDownNumber>());
            Host.Wire(panel);
            foreach (Button b in new[] { panel.btnRelifeFree, panel.btnRelifeGold, panel.btnRelifeCrystal, panel.btnRelifeVideo })
                b.gameObject.SetActive(false);
            return panel;
        }

        [Fact]
        public void SaveMeShowsTheModesCostRevivesOnPaymentAndCountsDownToTheEnd()
        {
            // These statics control which revive options show. Static values outlive a single
            // test, so they are set here.
            GameManager.relifeInlevel = false;
            ItemManager.isSpecialSkin = false;
            ItemManager.showLogicReviveGold = 0;
            ItemManager.showVideoTurn2Rivive = 0;
            Player player = BattleScene.Build();
            var game = GameManager.Instance;
            game.isCampaign = true;
            GameManager.levelScene = 45;
            GameManager.difficultLevelCampaign = 2;
            DecodeData.Set(GAMESTATE.LEVEL, 45);
            DecodeData.Set(GAMESTATE.GOLD, 6000);
            TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.Config = new TordeFen.CrossAdsConfig();
            var panel = SaveMe();
            // The death that ends the run opens the offer.
            BattleScene.Hit(player, "Ebull");
            Assert.True(panel.gameObject.activeSelf);
            // On this step the gold price is filled in. Gold and video revives show, the free one
            // does not, and the countdown is running.
            Host.Step();
            // Level 45 at difficulty 2: 3,000 + 2 * 1,000.
            Assert.Equal("5,000", panel.txtGold.text);
            Assert.True(panel.btnRelifeGold.gameObject.activeSelf);
            Assert.True(panel.btnRelifeVideo.gameObject.activeSelf);
            Assert.False(panel.btnRelifeFree.gameObject.activeSelf);
            Assert.True(panel.obCountSave.activeSelf);

            // Paying 5,000 of the 6,000 gold leaves 1,000. The panel closes, relifeInlevel becomes
            // true and play resumes.
            Click(panel.btnRelifeGold);
            Assert.Equal(1000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(GameManager.relifeInlevel);
            Assert.Equal(GameManager.State.Playing, GameManager.state);

            // The second death offers crystal only, 10 more than the first, and counts down to the end.
            panel.gameObject.SetActive(true);
            Assert.True(panel.btnRelifeCrystal.gameObject.activeSelf);
            Assert.False(panel.btnRelifeGold.gameObject.activeSelf);
            Assert.Equal("20", panel.txtCrystal.text);
            // After 3.1 seconds the countdown reads 2. Two more seconds end it: the panel hides,
            // the first in-app offer shows and the state becomes GameOver.
            Host.Run(3.1f);
            Assert.Equal("2", panel.countDownNumber.txtNumber.text);
            Host.Run(2);
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(UIGameplay.instance.uiInapp[0].activeSelf);
            Assert.Equal(GameManager.State.GameOver, GameManager.state);

            // A versus death opens none.
            GameManager.state = GameManager.State.Playing;
            // In versus the hit still kills the player, but the revive panel stays closed.
            game.multiPlayer = true;
            BattleScene.Hit(player, "Ebull");
            Assert.True(player.isDie);
            Assert.False(panel.gameObject.activeSelf);
            game.multiPlayer = false;

            // Endless prices by the saved milestone, events by level.
            GameManager.relifeInlevel = false;
            game.isCampaign = false;
            game.endless = true;
            // In endless, SaveMileStone 12 prices the revive at 4,000. In event mode, level 7
            // prices it at 2,000.
            PlayerPrefs.SetInt("SaveMileStone", 12);
            panel.gameObject.SetActive(true);
            Assert.Equal("4,000", panel.txtGold.text);
            panel.gameObject.SetActive(false);
            game.endless = false;
            game.isEvent = true;
            GameManager.levelScene = 7;
            panel.gameObject.SetActive(true);
            Assert.Equal("2,000", panel.txtGold.text);
            // A static that enemy hp reads in other tests.
            GameManager.difficultLevelCampaign = 0;
        }
    }
}
