/*
 * Tests the coin-doubling panel shown after a level: which offer button Show turns on for the
 * coins earned, and what a click on each offer pays. Every test builds the panel through Panel.
 * Panel hides both offer buttons first, so any active button afterwards can only come from Show.
 * It also sets level 1, where the base bonus is 600. The video tests set
 * IronSource.Agent.rewardedVideoReady themselves and then advance the host until the payout can be
 * checked.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DoubleGoldTests : EngineTest
    {
        /// <summary>
        /// GoldDoubleView is wired here because the first test reads GoldDoubleView.Instance for
        /// the gold text.
        /// </summary>
        static UIDoubleGold Panel()
        {
            Host.Wire(Make<UIRewardAll>());
            Host.Wire(Make<GoldDoubleView>());
            var panel = Host.Wire(Make<UIDoubleGold>());
            panel.btnDouble.gameObject.SetActive(false);
            panel.btnBonus.gameObject.SetActive(false);
            // Level 1: the base bonus is 5 * (10 + 2) * 10 = 600 coins.
            DecodeData.Set(GAMESTATE.LEVEL, 1);
            return panel;
        }

        [Fact]
        public void OffersOnlyTheDoubleButtonAndAWatchedVideoDoublesTheCoins()
        {
            var panel = Panel();
            var view = GoldDoubleView.Instance;
            Make<IronSourceManager>();
            Host.Step();
            // Both the coins earned and the stored GOLD are 1000. The double offer therefore reads
            // +1,000, and a watched video lifts the balance to 2000.
            GameManager.goldMake = 1000;
            DecodeData.Set(GAMESTATE.GOLD, 1000);
            panel.Show();
            Assert.True(panel.btnDouble.gameObject.activeSelf);
            Assert.False(panel.btnBonus.gameObject.activeSelf);
            Assert.Equal("+1,000", panel.txtDoubleGold.text);

            IronSource.Agent.rewardedVideoReady = true;
            panel.btnDouble.OnPointerClick(null);
            // The checks after this 31-second run expect the double to be paid already. The gold
            // view's text is read only after two more seconds.
            Host.Run(31);
            Assert.Equal(2000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.False(panel.btnDouble.gameObject.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("DailyVideoWatched"));
            Assert.Equal(2, ItemManager.checkWatchVideoBonus);
            Assert.Contains(FB.appEvents, e => e.name == "TimesShowVideo" && e.valueToSum == 1000);
            Host.Run(2);
            Assert.Equal("2,000", view.txtGold.text);
        }

        [Fact]
        public void BigEarningsGetTheCappedBonusAndSmallOnesNothingEarly()
        {
            var panel = Panel();
            // With 100 coins earned, neither offer shows at level 1. With 6000, only the bonus
            // button shows, holding the base 600.
            GameManager.goldMake = 100;
            panel.Show();
            Assert.False(panel.btnDouble.gameObject.activeSelf);
            Assert.False(panel.btnBonus.gameObject.activeSelf);

            GameManager.goldMake = 6000;
            panel.Show();
            Assert.False(panel.btnDouble.gameObject.activeSelf);
            Assert.True(panel.btnBonus.gameObject.activeSelf);
            Assert.True(panel.objGold.activeSelf);
            Assert.Equal("600", panel.txtBonusGold.text);

            // No video ready: the click only tells so, and pays nothing.
            var dialog = Host.Wire(Make<DialogConfirm>());
            IronSource.Agent.rewardedVideoReady = false;
            panel.btnBonus.OnPointerClick(null);
            // The DialogConfirm is wired just before the click so that the no-video message has a
            // dialog to open.
            Host.Run(1);
            Assert.True(dialog.gameObject.activeSelf);
            Assert.Equal(0, DecodeData.Get(GAMESTATE.GOLD));
            Assert.True(panel.btnBonus.gameObject.activeSelf);
        }

        [Fact]
        public void EachSkippedOfferAddsItsShareToTheMinimumBonus()
        {
            var panel = Panel();
            GameManager.goldMake = 100;
            DecodeData.Set(GAMESTATE.CRYSTAl, 1000);
            // Two recorded skips raise the 600 base, as the comment below traces. Time and the
            // random seed are pinned so that Show makes the same choice on every run.
            PlayerPrefs.SetInt("TurnDontWatchVideo", 2);
            Time.realtimeSinceStartup = 200;
            Random.InitState(1);
            panel.Show();
            Assert.True(panel.btnBonus.gameObject.activeSelf);
            // Two skipped offers at 5 percent each: 600 + 10% = 660.
            Assert.Equal("660", panel.txtBonusGold.text);
        }
    }
}
