/*
 * Drives the arena lobby through its four panels and through the join path from the intro. Lobby
 * wires a fresh UIArenaHome and steps one frame so it can pick the panel for the stored arena
 * state. Panels reads the intro, progress, victory and defeated panels in that order. Between
 * joins the test changes the saved level, crystals, wins and hearts, and it rebuilds the lobby to
 * see each state.
 */
using System.Linq;
using Firebase.Analytics;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class ArenaHomeTests : EngineTest
    {
        static UIArenaHome Lobby()
        {
            var lobby = Host.Wire(Make<UIArenaHome>());
            // One step lets the lobby read the stored state before Panels is asked.
            Host.Step();
            return lobby;
        }

        static bool[] Panels(UIArenaHome lobby)
        {
            return new[] { lobby.introArena.activeSelf, lobby.progressArena.activeSelf, lobby.victoryArena.activeSelf, lobby.defeatedArena.activeSelf };
        }

        [Fact]
        public void LobbyShowsThePanelOfTheStoredStateAndJoinsThroughTheIntroWhileEnabled()
        {
            Host.Wire(Make<WaitScene>());
            var dialog = Host.Wire(Make<DialogConfirm>());
            dialog.gameObject.SetActive(false);
            var lobby = Lobby();
            Assert.Equal(new[] { true, false, false, false }, Panels(lobby));
            var go = new GameObject("Intro");
            go.SetActive(false);
            var intro = Host.Wire(go.AddComponent<UIArenaIntro>());
            go.SetActive(true);
            Host.Step();

            // While the lobby is disabled a join tap is expected to do nothing, so no dialog
            // opens.
            lobby.enabled = false;
            intro.joinButton.onClick.Invoke();
            Assert.False(dialog.gameObject.activeSelf);

            lobby.enabled = true;
            intro.joinButton.onClick.Invoke();
            // The refusals come in order: level first, then the PvP1Played flag, then crystals;
            // each setting below clears one check and exposes the next.
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_pass_x_lv_campaign_first, 8), dialog.txtMessage.text);
            DecodeData.Set(GAMESTATE.LEVEL, 9);
            intro.joinButton.onClick.Invoke();
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.text_noti_play_pvp1_first), dialog.txtMessage.text);
            PlayerPrefs.SetInt("PvP1Played", 1);
            intro.joinButton.onClick.Invoke();
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue("msg_not_enough_crystal"), dialog.txtMessage.text);
            // A refused join leaves the arena unsigned.
            Assert.Equal(ArenaState.NoSign, new PVPArenaControler().GetCurrentState());

            DecodeData.Set(GAMESTATE.CRYSTAl, 12);
            FirebaseAnalytics.events.Clear();
            // 12 crystals against a cost of 10 leave 2, and the join logs play_mode then
            // play_arena, in that order.
            intro.joinButton.onClick.Invoke();
            Assert.Equal(2, DecodeData.Get(GAMESTATE.CRYSTAl));
            Assert.Equal(new[] { "play_mode", "play_arena" }, FirebaseAnalytics.events.Select(e => e.name));
            // Two seconds of run time lets the join open ArenaHome again, where a fresh lobby
            // shows the progress panel.
            Host.Run(2);
            Assert.Equal("ArenaHome", SceneManager.GetActiveScene().name);
            Assert.Equal(new[] { false, true, false, false }, Panels(Lobby()));

            // MaxWin wins show the victory panel; 4 wins with no hearts left show the defeated
            // one.
            PlayerPrefs.SetInt("ArenaWin", PVPArenaControler.MaxWin);
            Assert.Equal(new[] { false, false, true, false }, Panels(Lobby()));
            PlayerPrefs.SetInt("ArenaWin", 4);
            PlayerPrefs.SetInt("ArenaHeart", 0);
            Assert.Equal(new[] { false, false, false, true }, Panels(Lobby()));
        }
    }
}
