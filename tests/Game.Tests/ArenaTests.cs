/*
 * Covers the arena's intro, progress and end screens against the test server. SetRun gives exactly
 * the join cost in crystals, joins, then overwrites the saved wins and hearts. Each test thus
 * starts from a signed-up run with a chosen score and no crystals. The progress test follows a
 * play tap from the loading screen through the matching request to the quick-play config. It then
 * covers three failures: a server error, no connection before the tap, and a connection lost
 * during matching. The end test claims the reward and checks the reset and the reload.
 */
using System.Linq;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class ArenaTests : ServerTest
    {
        /// Starts a run with the given wins and hearts, as the saved values hold it.
        static void SetRun(int wins, int hearts)
        {
            // Crystals equal to the cost make the join succeed and leave 0, which the end-screen
            // test counts on.
            DecodeData.Set(GAMESTATE.CRYSTAl, PVPArenaControler.GetJoinCost());
            Assert.True(new PVPArenaControler().JoinArena());
            PlayerPrefs.SetInt("ArenaWin", wins);
            PlayerPrefs.SetInt("ArenaHeart", hearts);
        }

        [Fact]
        public void IntroShowsTheCostAndItsJoinRaisesTheJoinArenaEvent()
        {
            var go = new GameObject("Intro");
            go.SetActive(false);
            var intro = Host.Wire(go.AddComponent<UIArenaIntro>());
            go.SetActive(true);
            Host.Step();
            // The label shows the join cost.
            Assert.Equal("Require 10", intro.joinCost.text);

            int raised = 0;
            // Counting listener calls shows that one tap raises JoinArena once, and that after
            // removal the second tap reaches no listener.
            UnityAction<object> count = data => raised++;
            EventManager.AddListener(EventName.JoinArena, count);
            intro.joinButton.onClick.Invoke();
            EventManager.RemoveListener(EventName.JoinArena, count);
            intro.joinButton.onClick.Invoke();
            Assert.Equal(1, raised);
        }

        [Fact]
        public void ProgressShowsTheRunAndPlayQuickPlaysTheRoomsTheServerMatches()
        {
            SetRun(3, 2);
            ItemManager.combatPower = 7000;
            var wait = Host.Wire(Make<WaitScene>());
            var dialog = Host.Wire(Make<DialogConfirm>());
            dialog.gameObject.SetActive(false);
            var progress = Host.Wire(Make<UIArenaProgress>());
            Host.Step();
            Assert.Equal("3", progress.win.text);
            // Two hearts light the first two of the three heart objects.
            Assert.Equal(new[] { true, true, false }, progress.hearts.Select(h => h.activeSelf));
            Assert.Equal(PvPMode.PVPArena, ItemManager.pvpMode);

            progress.playButton.onClick.Invoke();
            Assert.True(wait.loading.activeSelf);
            // The loading closes once the matching reply has been handled.
            Wait(() => !wait.loading.activeSelf);
            var sent = server.received.OfType<PvPArenaMatchingRequest>().Single();
            // The request carries the saved wins and hearts and the combat power set above.
            Assert.Equal((3, 2, 7000), (sent.win, sent.heart, sent.cp));
            PvPGameConfig config = TSingleton<PvPGameFlowHandler>.Instance.QuickPlayConfig;
            Assert.Equal(new[] { 31 }, config.roomFilters);
            Assert.Equal((2, BetType.Crystal, PVPType.PVPArena), (config.maxPlayers, config.betType, config.pvpType));

            // A run the server cannot match ends the loading with the error, and nothing is played.
            PlayerPrefs.SetInt("ArenaHeart", 0);
            progress.playButton.onClick.Invoke();
            Wait(() => dialog.gameObject.activeSelf);
            Assert.Equal("Error", dialog.txtMessage.text);
            Assert.False(wait.loading.activeSelf);
            // Assert.Same shows the failed match left the earlier quick-play config in place.
            Assert.Same(config, TSingleton<PvPGameFlowHandler>.Instance.QuickPlayConfig);

            dialog.gameObject.SetActive(false);
            // Reachability is restored in finally, so the rest of the test runs online even if the
            // tap throws.
            Application.internetReachability = NetworkReachability.NotReachable;
            try
            {
                progress.playButton.onClick.Invoke();
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet), dialog.txtMessage.text);
            // The count is still 2: with no connection the tap sends no matching request.
            Assert.Equal(2, server.received.OfType<PvPArenaMatchingRequest>().Count());

            // A connection lost while matching ends the loading with the same notice, and nothing is played.
            dialog.gameObject.SetActive(false);
            PlayerPrefs.SetInt("ArenaHeart", 2);
            progress.playButton.onClick.Invoke();
            // The tap has already sent its request; the connection is lost only while matching is
            // under way.
            Application.internetReachability = NetworkReachability.NotReachable;
            try
            {
                Wait(() => !wait.loading.activeSelf);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            // The third request did reach the server, yet the notice shows and the config is
            // unchanged.
            Assert.Equal(3, server.received.OfType<PvPArenaMatchingRequest>().Count());
            Assert.True(dialog.gameObject.activeSelf);
            Assert.Same(config, TSingleton<PvPGameFlowHandler>.Instance.QuickPlayConfig);
        }

        [Fact]
        public void EndScreenPaysTheRunsRewardOnceThenResetsAndReloadsTheArena()
        {
            SetRun(7, 0);
            var wait = Host.Wire(Make<WaitScene>());
            var end = Host.Wire(Make<UIArenaEnd>());
            Host.Step();
            // With 7 wins and 0 hearts the end screen shows the score and no lit heart.
            Assert.Equal("7", end.win.text);
            Assert.DoesNotContain(end.hearts, h => h.activeSelf);

            end.OnClickClaim();
            // SetRun left 0 crystals, so these 8 are the whole reward for a run of 7 wins, and
            // claiming also resets the arena to NoSign.
            Assert.Equal(8, DecodeData.Get(GAMESTATE.CRYSTAl));
            Assert.Equal(ArenaState.NoSign, new PVPArenaControler().GetCurrentState());
            Assert.True(wait.loading.activeSelf);
            // Four seconds lets the reload reach ArenaHome.
            Host.Run(4);
            Assert.Equal("ArenaHome", SceneManager.GetActiveScene().name);
            // After the reload the balance is still 8 crystals and 0 gold, so the reward is not
            // paid a second time.
            Assert.Equal((8, 0), (DecodeData.Get(GAMESTATE.CRYSTAl), DecodeData.Get(GAMESTATE.GOLD)));
        }
    }
}
