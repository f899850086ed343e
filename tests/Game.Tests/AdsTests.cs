/*
 * Drives the rewarded-video and interstitial ad flows against the stub engine classes, checking
 * time and audio pause, coroutine payout, analytics events, stored counters and which panels show.
 * Components are built with Make, some passed through Host.Wire, and the host loop is stepped
 * around the ad calls. One test compares a video that is not ready with one that is; the other
 * loads the remote ad config and checks the action order and where interstitials go by level and
 * with the RemoveAdsNew flag set.
 */
using System.Collections;
using System.Linq;
using System.Threading;
using Firebase.Analytics;
using Localization;
using TordeFen;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AdsTests : EngineTest
    {
        /// <summary>
        /// Counts how many times the reward coroutine has been started.
        /// </summary>
        int paid;

        /// <summary>
        /// The body runs only when the enumerator is first advanced, so creating Reward() pays
        /// nothing; paid rises only if the manager steps the coroutine it was given.
        /// </summary>
        IEnumerator Reward()
        {
            paid++;
            yield break;
        }

        [Fact]
        public void RewardedVideoPausesTheGameAndPaysThroughItsCallback()
        {
            var dialog = Host.Wire(Make<DialogConfirm>());
            // Hidden first, so the activeSelf check below shows that the not-ready call opened it.
            dialog.gameObject.SetActive(false);
            var rewardAll = Host.Wire(Make<UIRewardAll>());
            var dailyGift = Host.Wire(Make<UIDailyGiftNew>());
            var iron = Make<IronSourceManager>();
            Host.Step();

            IronSource.Agent.rewardedVideoReady = false;
            iron.ShowVideoAds(Reward());
            Assert.True(dialog.gameObject.activeSelf);
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_video_invalid), dialog.txtMessage.text);

            IronSource.Agent.rewardedVideoReady = true;
            ItemManager.isShowDailyGift = true;
            // Cleared so the event sequence asserted below holds only what this second call logs.
            FirebaseAnalytics.events.Clear();
            iron.ShowVideoAds(Reward());
            Assert.Equal(0f, Time.timeScale);
            Assert.True(AudioListener.pause);
            // The payout lands between these two runs: none after the first 20 and exactly one
            // after 11 more, counted across both ShowVideoAds calls.
            Host.Run(20);
            Assert.Equal(0, paid);
            Host.Run(11);
            Assert.Equal(1, paid);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(AudioListener.pause);
            Assert.False(iron.IsRewardVideoAvailable);
            Assert.Equal(new[] { "ad_reward_start", "ad_reward_finish" }, FirebaseAnalytics.events.Select(e => e.name));
            Assert.Equal(1, PlayerPrefs.GetInt("CountVideoReward"));

            // A daily gift waiting on the video goes on to its in-app offer, once.
            Assert.False(ItemManager.isShowDailyGift);
            Assert.True(dailyGift.popupInapp.activeSelf);
            Assert.True(rewardAll.uiRewardSubscription.activeSelf);
            Assert.False(rewardAll.uiRewardResult.activeSelf);
        }

        [Fact]
        public void AdmobLoadsItsConfigAndRoutesInterstitials()
        {
            Make<GameContext>();
            var cross = Host.Wire(Make<CrossAdsManager>());
            cross.interAdView.SetActive(false);
            var admob = Make<AdmobManager>();
            AdShowHandler defaultHandler = admob.handler;
            admob.LoadConfig();
            Assert.True(Host.RunUntil(() => cross.Config != null));
            // SpinUntil polls for up to 5000 ms without stepping the host and returns false on
            // timeout, so a handler still at its default fails the test instead of hanging it.
            Assert.True(SpinWait.SpinUntil(() => admob.handler != defaultHandler, 5000));
            Assert.Equal(300, GameContext.Instance.syncGameProgessDuration);

            // Remote "ninnin": three calls of nothing on the first open, then the cycle from level 5.
            DecodeData.Set(GAMESTATE.LEVEL, 5);
            // ToArray makes all nine calls now, in order; the expected pattern puts an in-app
            // popup on the fifth and eighth calls, every third call from the fifth.
            var actions = Enumerable.Range(0, 9).Select(i => admob.handler.GetNextAdShowAction()).ToArray();
            Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 1, 0 }, actions.Select(a => a == AdShowAction.InappPopup ? 1 : 0));

            // The config host turns in-house ads on; from level 6 they come first.
            int closed = 0;
            cross.Config.enableHourseVideoAd = true;
            cross.Config.interAds.Add("market://details?id=other.game");
            cross.LoadInterAd(false);
            admob.ShowInterstitial(() => closed++);
            Assert.False(cross.interAdView.activeSelf);
            DecodeData.Set(GAMESTATE.LEVEL, 6);
            admob.ShowInterstitial(() => closed++);
            Assert.True(cross.interAdView.activeSelf);
            cross.btnInterAd.onClick.Invoke();
            Assert.Contains("market://details?id=other.game", Application.openedUrls);
            cross.btnCloseInterAd.onClick.Invoke();
            // Only one interstitial callback has run once the in-house ad is closed, across both
            // ShowInterstitial calls so far.
            Assert.Equal(1, closed);
            Assert.False(cross.interAdView.activeSelf);

            // With this flag set the callback runs straight away, taking closed to 2, and the
            // in-house view stays hidden.
            PlayerPrefs.SetInt("RemoveAdsNew", 1);
            admob.ShowInterstitial(() => closed++);
            Assert.Equal(2, closed);
            Assert.False(cross.interAdView.activeSelf);
        }
    }
}
