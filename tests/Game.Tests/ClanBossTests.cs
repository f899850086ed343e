/*
 * Drives the clan boss screens against a server whose stored rooms and received requests the facts
 * inspect. The constructor signs in "Ann" as leader of clan 7 in GAMESTATE. OpenHome sends a
 * request, waits for exactly one scene load to reach ClanBoss, then builds the home screen as that
 * scene holds it. Boss windows depend on the real UTC hour, so start hours are computed from
 * DateTime.UtcNow.
 */
using System;
using System.Linq;
using Clan;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class ClanBossTests : ServerTest
    {
        public ClanBossTests()
        {
            // Touching Instance creates the request singleton before any fact sends through it.
            Singleton<DungRequestBehaviour>.Instance.ToString();
            GAMESTATE.user_id = "u1";
            GAMESTATE.name = "Ann";
            GAMESTATE.clanId = 7;
            GAMESTATE.memberType = MemberType.LEADER;
        }

        /// Reads the clan boss and waits for its home scene to open, then builds the home as the scene holds it.
        ClanBossHome OpenHome(Action send = null)
        {
            // Counts scene loads so the wait ends after exactly one. The handler is removed
            // afterwards so later loads leave this local alone.
            int loaded = 0;
            UnityAction<Scene, LoadSceneMode> count = (scene, mode) => loaded++;
            SceneManager.sceneLoaded += count;
            (send ?? Singleton<DungRequestBehaviour>.Instance.InitClanBoss)();
            Assert.True(Wait(() => loaded == 1));
            SceneManager.sceneLoaded -= count;
            Assert.Equal("ClanBoss", SceneManager.GetActiveScene().name);
            return WorldBossTests.Open<ClanBossHome>();
        }

        static TopClanBoss Row()
        {
            // Rows start hidden; the top list shows only the rows it fills.
            TopClanBoss row = Host.Wire(Make<TopClanBoss>());
            row.gameObject.SetActive(false);
            return row;
        }

        [Fact]
        public void TheHomeWaitsOutsideTheBossWindowAndFightsInsideTheLeadersNewOne()
        {
            int hour = DateTime.UtcNow.Hour;
            // The server keeps startHour in UTC+7, so hour + 12 + 7 sets the start 12 hours from
            // now in UTC. For example, hour 3 gives 22, which is 15:00 UTC. The home therefore
            // waits, and its countdown starts with 11:.
            server.clanBosses[7] = new GameServer.Server.ClanBossRoom { startHour = (hour + 12 + 7) % 24 };
            GAMESTATE.memberType = MemberType.MEMBER;
            ClanBossHome home = OpenHome();
            Host.Step();
            Assert.True(home.wating.activeSelf);
            Assert.False(home.onGoing.activeSelf);
            Assert.StartsWith("11:", home.txtTimeWaiting.text);
            Assert.False(home.btnModifyBoss.gameObject.activeSelf);

            GAMESTATE.memberType = MemberType.LEADER;
            home = OpenHome();
            Assert.True(home.btnModifyBoss.gameObject.activeSelf);
            var popup = WorldBossTests.Open<PopupModifyClanBoss>();
            popup.gameObject.SetActive(false);
            home.btnModifyBoss.onClick.Invoke();
            Assert.True(popup.gameObject.activeSelf);
            // 24 + hour presses bring the selection round to the current UTC hour, as the text
            // check confirms.
            for (int i = 0; i < 24 + hour; i++)
                popup.btnRight.onClick.Invoke();
            Assert.Equal(string.Format("{0:D2}:00:00 UTC", hour), popup.timeSelect.text);

            // The server gets the hour in UTC+7; the boss read again is on now.
            home = OpenHome(popup.btnApply.onClick.Invoke);
            // The hour applied is stored as UTC+7, so the window now covers the present and 01: of
            // fight time remains.
            Assert.Equal((hour + 7) % 24, server.clanBosses[7].startHour);
            Host.Step();
            Assert.True(home.onGoing.activeSelf);
            Assert.False(home.wating.activeSelf);
            Assert.StartsWith("01:", home.txtTimeRemaining.text);
            // The fresh boss has full HP and the member 3 entries; the fee stays hidden while free
            // turns remain.
            Assert.Equal(("1,000,000/1,000,000", 1f, "3"), (home.txtHpFrame.text, home.hpFrame.fillAmount, home.txtEntry.text));
            Assert.False(home.feePlay.activeSelf);

            // A free turn is spent before any crystal.
            home.btnPlay.onClick.Invoke();
            // Play takes a free turn, leaving 2, and the home is destroyed as ClanBossPlay loads.
            Assert.True(Wait(() => GAMESTATE.freeTurn == 2));
            Assert.True(Wait(() => home == null));
            Assert.Equal("ClanBossPlay", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void PlayWhenTheFightBeginsOnTheOpenHomeSpendsTwoCrystalsOnce()
        {
            // With no free turns and 5 crystals, Play must pay: 5 - 2 = 3.
            GAMESTATE.freeTurn = 0;
            DecodeData.Set(GAMESTATE.CRYSTAl, 5);
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The fight begins 1 s from now, so the home opens in waiting and switches to ongoing
            // during the 2 s run without being reopened.
            GAMESTATE.clanBoss = new ClanBossInfo { beginTime = now + 1000, endTime = now + 3600000, startHp = new long[] { 10 }, currHp = new long[] { 10 } };
            ClanBossHome home = WorldBossTests.Open<ClanBossHome>();
            Assert.True(home.wating.activeSelf);
            Host.Run(2);
            Assert.True(home.onGoing.activeSelf && home.feePlay.activeSelf);

            home.btnPlay.onClick.Invoke();
            Assert.Equal(3, DecodeData.Get(GAMESTATE.CRYSTAl));
        }

        [Fact]
        public void TheLoseScreenSendsItsDamageOnceAndTheTopListHasIt()
        {
            // The boss's two parts as the server's boss info gives them take 1,000 and 500 in the fight.
            OpenHome();
            BattleScene.Build();
            GameManager.Instance.isClanBoss = true;
            Enemy[] parts = BossTests.BossParts();
            BattleScene.Hit(parts[0], "bull", 1000);
            BattleScene.Hit(parts[1], "bull", 500);
            var lose = WorldBossTests.Open<UiLoseClanBoss>();
            Assert.Equal("1,500", lose.txtTotalDame.text);
            // Part 0 starts at 600,000 on the server, so dropping below that means the damage
            // arrived.
            Assert.True(Wait(() => server.clanBosses.ContainsKey(7) && server.clanBosses[7].currHp[0] < 600000));
            Host.Run(1);
            Assert.True(lose.Ui.activeSelf);
            // Exactly one damage request, even after the extra second of running.
            Assert.Single(server.received.OfType<ClanBossRequest>(), r => r.type == ClanRequestType.DAMAGE_CLAN_BOSS);
            Assert.Equal(new long[] { 599000, 399500 }, server.clanBosses[7].currHp);

            // Home reads the boss again once, with this member's damage; the home's top list shows it.
            ClanBossHome home = OpenHome(lose.Home.onClick.Invoke);
            Host.Run(1);
            // Two reads in all: the first OpenHome and this return home.
            Assert.Equal(2, server.received.OfType<ClanBossRequest>().Count(r => r.type == ClanRequestType.READ_CLAN_BOSS_CONFIG));
            Assert.Equal((1500L, 599000L), (GAMESTATE.mScore, GAMESTATE.clanBoss.currHp[0]));
            var topList = WorldBossTests.Open<UiTopClanBoss>(t => t.listUser.AddRange(new[] { Row(), Row() }));
            topList.gameObject.SetActive(false);
            home.btnTopScore.onClick.Invoke();
            Assert.True(Wait(() => topList.gameObject.activeSelf));
            Assert.True(topList.listUser[0].gameObject.activeSelf);
            Assert.False(topList.listUser[1].gameObject.activeSelf);
            // Only this member has damage, so the second row stays hidden. The first shows rank 1,
            // the name set in the constructor and 1,500.
            Assert.Equal(("1", "Ann", "1,500"), (topList.listUser[0].txtTop.text, topList.listUser[0].txtName.text, topList.listUser[0].txtScore.text));
        }
    }
}
