/*
 * Tests PvP survival mode against the test server, covering the lobby, the wait room, the game
 * screen and the active-player list. The player under test acts through screens built with Open,
 * while a second player's traffic, join and push requests go out through behaviours on a
 * persistent object and are awaited with Call. Received counts the requests the server has logged,
 * which lets tests check polling and retries. Each test first sets server fields such as roomSize,
 * roundMs, startDelayMs or failNext.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class SurvivalTests : ServerTest
    {
        // The other player's requests, kept across the scene loads.
        readonly PvPSurvivalTrafficBehaviour traffic;
        readonly JoinPvPSurvivalBehaviour join;
        readonly PushDataPvPSurvivalBehaviour push;

        public SurvivalTests()
        {
            var other = new GameObject("Other");
            // DontDestroyOnLoad keeps these behaviours alive when the tests change scenes.
            UnityEngine.Object.DontDestroyOnLoad(other);
            traffic = other.AddComponent<PvPSurvivalTrafficBehaviour>();
            join = other.AddComponent<JoinPvPSurvivalBehaviour>();
            push = other.AddComponent<PushDataPvPSurvivalBehaviour>();
        }

        static string Scene => SceneManager.GetActiveScene().name;

        /// <summary>
        /// The object stays inactive while the component is wired and the callback runs, so Unity
        /// defers the component's Awake and OnEnable until SetActive(true), when its references are
        /// already in place.
        /// </summary>
        static T Open<T>(Action<T> wire = null) where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            T component = Host.Wire(go.AddComponent<T>());
            wire?.Invoke(component);
            go.SetActive(true);
            return component;
        }

        static SurvivalManager OpenGame()
        {
            // The game's UI component is wired in the same inactive window as the manager.
            return Open<SurvivalManager>(m => Host.Wire(m.UISurvivalGame));
        }

        int Received<T>(Func<T, bool> which = null)
        {
            // Counts over a copied array of the logged requests; with no predicate, every request
            // of type T is counted.
            return server.received.ToArray().OfType<T>().Count(which ?? (r => true));
        }

        PvPSurvivalRoom Enter(string id, string name = "Bo")
        {
            // A traffic request comes first, and its reply's rangeId is passed into the join
            // request; the room comes from the join reply.
            int range = Call<PvPSurvivalTrafficResponse>((ok, err) => traffic.Send(id, 0, ok, err)).reply.rangeId;
            return Call<JoinPvPSurvivalResponse>((ok, err) => join.Send(id, name, range, ok, err)).reply.room;
        }

        PvPSurvivalRoom Push(string roomId, string id, int wave, bool dead = false)
        {
            // Sends one user's wave and dead flag for the room and returns the room state from the
            // reply.
            var data = new PvPSurvivalUser { id = id, wave = wave, dead = dead };
            return Call<PushDataPvPSurvivalResponse>((ok, err) => push.Send(data, roomId, ok, err)).reply.room;
        }

        [Fact]
        public void LobbyRoomAndGameEndWithTheLastPlayerAlive()
        {
            // A two-player room with no start delay begins playing as soon as bo enters.
            server.roomSize = 2;
            server.startDelayMs = 0;
            PlayerPrefs.SetString("NameUser", "Ann");
            Open<SurvivalHomeManager>().joinButton.onClick.Invoke();
            Assert.True(Wait(() => Scene == "WaitRoom"));
            string roomId = PlayerPrefs.GetString("survivalRoomId");

            UISurvivalRoom roomUI = Open<SurvivalRoomManager>(r => Host.Wire(r.UISurvivalRoom)).UISurvivalRoom;
            Assert.True(Wait(() => roomUI.joinedPlayer.text == "Joined 1/10"));
            PvPSurvivalRoom room = Enter("bo");
            // Ann, who joined through the lobby, is the room's first user.
            Assert.Equal((roomId, RoomStatus.PLAYING, "Ann"), (room.roomId, room.roomStatus, room.users[0].name));
            Host.Run(10);
            Assert.True(Wait(() => Scene == "LoadingSurvivalGame"));
            Assert.Equal("00:00:00", roomUI.timeCounter.text);

            UISurvivalGame gameUI = OpenGame().UISurvivalGame;
            Assert.True(Wait(() => gameUI.alivePlayer.text == "Round Alive : 2/2"));
            Assert.Equal("Round Wave : 1", gameUI.roundWave.text);
            Assert.True(Wait(() => gameUI.roundCountdown.text.StartsWith("Round Time : 00:00:")));
            Assert.True(GameManager.Instance.endless);

            // bo dies at wave 1, leaving Ann as the only one alive, so the room finishes and the
            // game should reach WinMulti.
            room = Push(roomId, "bo", 1, true);
            Assert.Equal((1, RoomStatus.FINISHED, 1), (room.alive, room.roomStatus, room.users[0].wave));
            Host.Run(10);
            Assert.True(Wait(() => GameManager.state == GameManager.State.WinMulti));
        }

        [Fact]
        public void BehindTheLeadingWaveWhenTheRoundEndsLosesAndTheLossStands()
        {
            server.roomSize = 2;
            server.roundMs = 2000;
            // Ann enters directly with the test id, and the room id goes into prefs so the game
            // screen plays in that room.
            string me = TSingleton<GameContext>.Instance.testId;
            string roomId = Enter(me, "Ann").roomId;
            Enter("bo");
            PlayerPrefs.SetString("survivalRoomId", roomId);
            // bo reports wave 5 while Ann has reported none, so Ann is behind when the 2000 ms
            // round ends.
            Push(roomId, "bo", 5);

            SurvivalManager game = OpenGame();
            Host.Step();
            Assert.True(Wait(() => GameManager.state != GameManager.State.Playing));
            Assert.Equal(GameManager.State.LoseMulti, GameManager.state);
            // The room now shows Ann dead and bo still alive, one player left.
            PvPSurvivalRoom room = Push(roomId, "bo", 6);
            Assert.Equal((1, RoomStatus.FINISHED, true, false), (room.alive, room.roomStatus, room.users[0].dead, room.users[1].dead));

            int pings = Received<PushDataPvPSurvivalRequest>(r => r.data.id == me);
            // After the ping cycle changes, two more of Ann's pushes arrive, and the loss still
            // stands.
            game.ChangePingCycle(1);
            Assert.True(Wait(() => Received<PushDataPvPSurvivalRequest>(r => r.data.id == me) == pings + 2));
            Assert.Equal(GameManager.State.LoseMulti, GameManager.state);
        }

        [Fact]
        public void AFailedJoinStaysInTheLobbyAndTheWaitRoomPingsUntilItLeaves()
        {
            var lobby = Open<SurvivalHomeManager>();
            lobby.joinButton.onClick.Invoke();
            Assert.True(Wait(() => Received<PvPSurvivalTrafficRequest>() == 1));
            // failNext fails one request, which should show up as an error starting with
            // "OnError".
            server.failNext = 1;
            int errors = Debug.errors.Count;
            Assert.True(Wait(() => Debug.errors.Skip(errors).Any(e => e.StartsWith("OnError"))));
            Host.Run(1);
            // No join request was logged, no room id was stored, and failNext is back at 0, so the
            // failure was used up.
            Assert.Equal((0, "", 0), (Received<JoinPvPSurvivalRequest>(), PlayerPrefs.GetString("survivalRoomId", ""), server.failNext));
            Assert.NotEqual("WaitRoom", Scene);

            lobby.joinButton.onClick.Invoke();
            Assert.True(Wait(() => Scene == "WaitRoom"));
            var room = Open<SurvivalRoomManager>(r => Host.Wire(r.UISurvivalRoom));
            float opened = Time.time;
            Host.Run(19.9f);
            // The wait room sends three pushes within 20 to 40 s of opening.
            Assert.True(Wait(() => Received<PushDataPvPSurvivalRequest>() == 3));
            Assert.InRange(Time.time - opened, 20, 40);

            // The first leave fails, logs OnLeaveRoomFail and stays in WaitRoom; the second one
            // reaches Home.
            server.failNext = 1;
            room.leaveButton.onClick.Invoke();
            Assert.True(Wait(() => Debug.errors.Contains("OnLeaveRoomFail")));
            Assert.Equal("WaitRoom", Scene);
            room.leaveButton.onClick.Invoke();
            Assert.True(Wait(() => Scene == "Home"));
            // bo then enters a room holding only himself, so Ann's leave removed her.
            Assert.Equal(new[] { "bo" }, Enter("bo").users.Select(u => u.id));
        }

        [Fact]
        public void ControlUserActivePollsAgainAfterASuccessAndAfterAFailure()
        {
            string roomId = Enter("ann", "Ann").roomId;
            Enter("bo");
            Push(roomId, "bo", 3);
            Make<DungRequestBehaviour>();
            var control = Make<ControlUserActive>();
            var rows = Enumerable.Range(0, 3).Select(i => Host.Wire(Make<ViewUserActive>())).ToArray();
            control.listActive.AddRange(rows);

            Host.Run(4.9f);
            // With two users, the third row hides once the list has been filled.
            Assert.True(Wait(() => !rows[2].gameObject.activeSelf));
            float shown = Time.time;
            Assert.InRange(shown, 5, 40);
            Assert.Equal(("Ann", "0", "Bo", "3"), (rows[0].txtName.text, rows[0].txtScore.text, rows[1].txtName.text, rows[1].txtScore.text));

            server.failNext = 1;
            Host.Run(9.9f);
            // A failed read hides the rows at least 10 s after they were shown, and the next poll
            // shows them again another 10 s or more later.
            Assert.True(Wait(() => !rows[0].gameObject.activeSelf));
            float hidden = Time.time;
            Assert.InRange(hidden - shown, 10, 40);
            Host.Run(9.9f);
            Assert.True(Wait(() => rows[0].gameObject.activeSelf));
            Assert.InRange(Time.time - hidden, 10, 40);
            Assert.Equal(2, Received<ReadUserActiveRequest>());
        }
    }
}
