/*
 * Checks the remote config manager and the analytics wrapper against the Firebase types these
 * tests use. Fetch runs an init that takes a completion callback and blocks until the callback
 * fires or the timeout passes, returning whether it fired. The first test reads the defaults after
 * a first fetch and checks that later inits fetch again only when asked to. The second overrides
 * the defaults with malformed values and restores them in finally. The third records logged events
 * and user properties and checks that every value arrives as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FB_Prirobex;
using Firebase;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using UnityEngine;
using Xunit;
using ZalnoTra;

namespace Game.Tests
{
    public class RemoteConfigAnalyticsTests : EngineTest
    {
        static bool Fetch(Action<Action> init, int waitMs = 5000)
        {
            // The pause keeps a new fetch's time apart from an earlier one, which the strict
            // later-than comparison in the first test depends on.
            Thread.Sleep(20);
            var done = new ManualResetEventSlim();
            init(done.Set);
            // Returns false on timeout. The second Init check relies on this with a short 200 ms
            // wait.
            return done.Wait(waitMs);
        }

        [Fact]
        public void RemoteConfigServesDefaultsAndFetchesOnlyAfterTheReloadCycle()
        {
            var rcm = Make<FBRemoteConfigManager>();
            Assert.True(Fetch(cb => rcm.Init("https://config.example/db", 0, cb)));
            Assert.Equal(new Uri("https://config.example/db"), FirebaseApp.DefaultInstance.Options.DatabaseUrl);
            // The first fetch time is kept so that later steps can prove whether another fetch
            // happened.
            DateTime fetched = FirebaseRemoteConfig.Info.FetchTime;
            Assert.Equal(LastFetchStatus.Success, FirebaseRemoteConfig.Info.LastFetchStatus);

            Assert.Equal("ninnin", rcm.GetStringValue(RemoteConfigKey.show_ads_handler));
            Assert.Equal(10, rcm.GetIntValue(RemoteConfigKey.unlock_endless_level));
            Assert.Equal(0.1f, rcm.GetFloatValue(RemoteConfigKey.slow_motion_ratio));
            Assert.True(rcm.GetBoolValue(RemoteConfigKey.difficult_affect));
            Assert.False(rcm.GetBoolValue(RemoteConfigKey.active_one_time_offer));
            Assert.False(rcm.IsSpendUserGroup());
            Assert.False(rcm.IsPredictSpendUser());

            // Init runs once: a second call neither fetches nor calls back.
            Assert.False(Fetch(cb => rcm.Init("https://config.example/db", 0, cb), 200));
            Assert.Equal(fetched, FirebaseRemoteConfig.Info.FetchTime);

            bool called = false;
            // With 1 the callback runs synchronously and the fetch time stays unchanged. With 0,
            // below, a new fetch runs and the fetch time moves forward.
            rcm.InitRemoteConfig(1, () => called = true);
            Assert.True(called);
            Assert.Equal(fetched, FirebaseRemoteConfig.Info.FetchTime);

            Assert.True(Fetch(cb => rcm.InitRemoteConfig(0, cb)));
            Assert.True(FirebaseRemoteConfig.Info.FetchTime > fetched);
        }

        [Fact]
        public void RemoteConfigGettersFallBackOnMissingOrMalformedValues()
        {
            var rcm = Make<FBRemoteConfigManager>();
            // SetDefaults replaces the whole default set, so keys absent here are read as missing.
            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object>
            {
                { "unlock_endless_level", "ten" },
                { "slow_motion_ratio", "fast" },
                { "difficult_affect", "maybe" },
                { "pvp_play_fee", 4294967297L },
            });
            try
            {
                Assert.Equal(0, rcm.GetIntValue(RemoteConfigKey.unlock_endless_level));
                Assert.Equal(0f, rcm.GetFloatValue(RemoteConfigKey.slow_motion_ratio));
                Assert.False(rcm.GetBoolValue(RemoteConfigKey.difficult_affect));
                // 4294967297 is 2^32 + 1, which does not fit in an int; the expected 1 equals its
                // low 32 bits.
                Assert.Equal(1, rcm.GetIntValue(RemoteConfigKey.pvp_play_fee));
                Assert.Equal(string.Empty, rcm.GetStringValue(RemoteConfigKey.spend_users_show_ads_handler));
                // These two keys are absent from the dictionary, so the getters fall back to an
                // empty string and zero.
                Assert.Equal(0, rcm.GetIntValue(RemoteConfigKey.cooldown_Popup_Inapp));
                Assert.True(rcm.IsSpendUserGroup());
            }
            finally
            {
                // Restores the standard defaults so that later tests do not inherit the malformed
                // values.
                rcm.InitDefault();
            }
        }

        [Fact]
        public void AnalyticStandardSendsParameterValuesAsText()
        {
            var analytics = Make<AnalyticStandard>();
            // Cleared first so that the recorded events are only the three logged below.
            FirebaseAnalytics.events.Clear();
            analytics.LogEventWinrate(GameMode.campain_hard, 12, EndGameState.lose);
            analytics.LogEventGameModeProgress(GameMode.endless, ModeProgress.Level, 7);
            analytics.LogEventRewardVideoImpresion(VideoIn.revive);

            Assert.Equal(new[] { "win_rate", "game_mode_progress", "reward_video" }, FirebaseAnalytics.events.Select(e => e.name));
            Assert.Equal(new[] { "game_mode=campain_hard", "level=12", "end_state=lose" },
                FirebaseAnalytics.events[0].parameters.Select(p => p.name + "=" + p.value));
            // The level number 7 is sent as the text "7".
            Assert.Equal("7", FirebaseAnalytics.events[1].parameters[2].value);
            // The reward-video event adds a fixed status=imp parameter after video_in.
            Assert.Equal("video_in=revive status=imp",
                string.Join(" ", FirebaseAnalytics.events[2].parameters.Select(p => p.name + "=" + p.value)));

            // A null value is only logged, and the properties after it are still set.
            FirebaseAnalytics.userProperties.Clear();
            analytics.SetDefaultUserProperties(new Dictionary<UserProperties, object> { { UserProperties.vip, null }, { UserProperties.gold, 250 } });
            Assert.False(FirebaseAnalytics.userProperties.ContainsKey("vip"));
            Assert.Equal("250", FirebaseAnalytics.userProperties["gold"]);
            // A session-date property is added alongside the properties passed in.
            Assert.True(FirebaseAnalytics.userProperties.ContainsKey("last_session_date"));
        }
    }
}
