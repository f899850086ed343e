/*
 * Drives the world boss win and lose screens against a test server. Each test reads the boss or
 * sets it directly, opens a screen and checks the damage totals, saved preferences, cooldown, the
 * requests the server received and the scene that Home leads to. The constructor resets the shared
 * static player and damage state that the screens read. Open builds a screen whose fields are set
 * before it activates, and Cooldown reads back the saved wait time.
 */
using System;
using System.Linq;
using BraroTo.Message.Impl.WorldBoss;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class WorldBossTests : ServerTest
    {
        /// <summary>
        /// Static state outlives each test, so every test starts as user u1 in clan 7 at VIP 0,
        /// with all damage counters at zero.
        /// </summary>
        public WorldBossTests()
        {
            // Reading the instance makes sure the request singleton exists before a test uses its
            // boss reader.
            Singleton<DungRequestBehaviour>.Instance.ToString();
            GAMESTATE.user_id = "u1";
            GAMESTATE.name = "Ann";
            GAMESTATE.clanId = 7;
            ItemManager.totalDameBossWorld = 0;
            ItemManager.totalDameInTurn = 0;
            AchivermentManager.playWorldBoss = 0;
            DecodeData.Set(GAMESTATE.VIP, 0);
        }

        /// <summary>
        /// The object stays inactive while the component is added and before runs, so fields such
        /// as the boss controller are set before Unity wakes the component. Activating it and
        /// taking one host step then lets the screen run its start-up logic.
        /// </summary>
        internal static T Open<T>(Action<T> before = null) where T : MonoBehaviour
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            T screen = Host.Wire(go.AddComponent<T>());
            before?.Invoke(screen);
            go.SetActive(true);
            Host.Step();
            return screen;
        }

        static DateTime Cooldown()
        {
            // The wait time is stored as a DateTime in binary form, written as text. When nothing
            // is saved, the default "0" gives tick zero, far in the past.
            return DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("IntervalTime", "0")));
        }

        [Fact]
        public void WinAddsTheBossDamageToTheTotalSubmitsItAndSetsTheCooldown()
        {
            // The server reports the boss alive, and the game state takes its id and type 1.
            Assert.True(Call<object>((ok, err) => DungRequestBehaviour.mReadDataBossWorld.RequestDataBoss(alive => ok(alive), err)).reply is true);
            Assert.Equal((server.worldBossId, 1), (GAMESTATE.bossWorld.id, GAMESTATE.bossWorld.bossType));
            ItemManager.totalDameBossWorld = 1000;

            // The world boss has one hp part: both of its parts' damage counts in it.
            BattleScene.Build();
            Enemy[] parts = BossTests.BossParts();
            BattleScene.Hit(parts[0], "bull", 20000);
            BattleScene.Hit(parts[1], "bull", 5000);
            var win = Open<UiWinBossWorld>(w => w.mgBossController = parts[0].GetComponent<MGBossController>());
            // The hits of 20,000 and 5,000 land in the single hp part as 25,000.
            Assert.Equal(new long[] { 25000 }, win.mgBossController.damageTaken);
            Assert.Equal("25,000", win.txtTotalDame.text);
            // The 1,000 already in the total plus 25,000 gives 26,000, which is also saved. The
            // server receives only this fight's 25,000.
            Assert.Equal(26000f, ItemManager.totalDameBossWorld);
            Assert.Equal(26000f, PlayerPrefs.GetFloat("DamgeInBosWolrd"));
            Assert.Equal(0f, ItemManager.totalDameInTurn);
            Assert.InRange((Cooldown() - DateTime.Now).TotalMinutes, 29, 30);
            Assert.True(Wait(() => server.worldBossTotals.ContainsKey("u1")));
            Assert.Equal(25000, server.worldBossTotals["u1"]);

            // 300,000 or more in one turn resets the total and submits nothing; from 3 turns on there is no wait.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("TotalTurnPlayBossMode", 3);
            // The damage is set to 300,000 after the controller is assigned, still before the
            // screen wakes.
            Open<UiWinBossWorld>(w => (w.mgBossController = parts[0].GetComponent<MGBossController>()).damageTaken[0] = 300000);
            Assert.Equal(0f, PlayerPrefs.GetFloat("DamgeInBosWolrd", -1));
            Assert.Equal("0", PlayerPrefs.GetString("IntervalTime", "0"));
            Host.Run(0.5f);
            // Half a second later the server still holds only the first submission.
            Assert.Single(server.received.OfType<DamageWorldBossRequest>());
        }

        [Fact]
        public void LoseRecordsTheTurnDamageSubmitsItAndWaitsOnlyAtTheTurnCap()
        {
            server.worldBossType = 2;
            Call<object>((ok, err) => DungRequestBehaviour.mReadDataBossWorld.RequestDataBoss(alive => ok(alive), err));
            ItemManager.totalDameInTurn = 250000;
            PlayerPrefs.SetInt("TotalTurnPlayBossMode", 2);

            var lose = Open<UiLoseBossWorld>();
            Assert.Equal("250,000", lose.txtTotalDame.text);
            Assert.Equal((250000f, 0f), (ItemManager.totalDameBossWorld, ItemManager.totalDameInTurn));
            Assert.Equal(1, PlayerPrefs.GetInt("playWorldBoss"));
            Assert.InRange((Cooldown() - DateTime.Now).TotalMinutes, 29, 30);
            Assert.True(Wait(() => server.worldBossTotals.ContainsKey("u1") && server.clanPoints.ContainsKey("u1")));
            // Here 250,000 damage earns 2,500 clan points, one hundredth of it.
            Assert.Equal((250000L, 2500), (server.worldBossTotals["u1"], server.clanPoints["u1"]));

            // VIP 11 caps at 4 turns: at 2 there is no wait. Over 300,000 is added to the total but neither saved nor sent.
            PlayerPrefs.DeleteAll();
            DecodeData.Set(GAMESTATE.VIP, 11);
            ItemManager.totalDameInTurn = 400000;
            PlayerPrefs.SetInt("TotalTurnPlayBossMode", 2);
            lose = Open<UiLoseBossWorld>();
            // This is the 250,000 from the first loss plus this turn's 400,000.
            Assert.Equal(650000f, ItemManager.totalDameBossWorld);
            Assert.Equal(-1f, PlayerPrefs.GetFloat("DamgeInBosWolrd", -1));
            Assert.Equal("0", PlayerPrefs.GetString("IntervalTime", "0"));
            Assert.Single(server.received.OfType<DamageWorldBossRequest>());

            // Home reads the boss again and, while it lives, goes back to the world boss screen.
            lose.Home.onClick.Invoke();
            // Unity makes a destroyed object compare equal to null, so this waits for the screen
            // to close.
            Assert.True(Wait(() => lose == null));
            Host.Run(2);
            Assert.Equal("BossWorldLoopy", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void HomeOfflineOrOnAFailedBossReadLoadsOnlyTheHomeScene()
        {
            GAMESTATE.bossWorld = new BossWorldInfo { bossType = 2 };
            int loads = 0;
            // Counts every scene load, so the test can show that only one scene loads.
            SceneManager.sceneLoaded += (scene, mode) => loads++;
            var lose = Open<UiLoseBossWorld>();
            Application.internetReachability = NetworkReachability.NotReachable;
            // The finally block restores reachability even if the click throws, so the rest of the
            // test runs online.
            try
            {
                lose.Home.onClick.Invoke();
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            Host.Run(2);
            Assert.Equal((1, "Home"), (loads, SceneManager.GetActiveScene().name));

            var win = Open<UiWinBossWorld>();
            // The lose screen above and this win screen each send one submission.
            Assert.True(Wait(() => server.received.OfType<DamageWorldBossRequest>().Count() == 2));
            // With the next server reply set to fail, the boss read behind Home fails, and only
            // the Home scene loads as the second counted load.
            server.failNext = 1;
            win.Home.onClick.Invoke();
            Assert.True(Wait(() => loads == 2));
            Assert.Equal("Home", SceneManager.GetActiveScene().name);
        }
    }
}
