using System;
using System.Collections.Generic;
using System.Linq;
using Clan;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class ClanBossTests : ServerTest
    {
        public ClanBossTests()
        {
            Singleton<DungRequestBehaviour>.Instance.ToString();
            GAMESTATE.user_id = "u1";
            GAMESTATE.name = "Ann";
            GAMESTATE.clanId = 7;
            GAMESTATE.memberType = MemberType.LEADER;
        }

        static TopClanBoss Row()
        {
            TopClanBoss row = Host.Wire(Make<TopClanBoss>());
            row.gameObject.SetActive(false);
            return row;
        }

        [Fact]
        public void TheLeadersStartHourReachesTheServerAndTheBossIsReadAgain()
        {
            var popup = WorldBossTests.Open<PopupModifyClanBoss>();
            popup.Show();
            int hour = DateTime.UtcNow.Hour;
            for (int i = 0; i < 24 + hour; i++)
                popup.btnRight.onClick.Invoke();
            Assert.Equal(string.Format("{0:D2}:00:00 UTC", hour), popup.timeSelect.text);

            popup.btnApply.onClick.Invoke();
            Assert.True(Wait(() => popup == null));
            Assert.Equal("ClanBoss", SceneManager.GetActiveScene().name);
            Assert.Equal((hour + 7) % 24, server.clanBosses[7].startHour);
            DateTime now = DateTime.UtcNow;
            Assert.InRange(now, ItemManager.ConvertTimestampToUTCtime(GAMESTATE.clanBoss.beginTime), ItemManager.ConvertTimestampToUTCtime(GAMESTATE.clanBoss.endTime));
            Assert.Equal(3, GAMESTATE.freeTurn);
        }

        [Fact]
        public void TheLoseScreenSendsItsDamageOnceAndTheTopListHasIt()
        {
            DungRequestBehaviour.mJoinClanBoss.Request();
            Assert.True(Wait(() => GAMESTATE.freeTurn == 2));
            new GameObject("Boss").AddComponent<MGBossController>().damageTaken = new long[] { 1000, 500 };

            var lose = WorldBossTests.Open<UiLoseClanBoss>();
            Assert.Equal("1,500", lose.txtTotalDame.text);
            Assert.True(Wait(() => server.clanBosses[7].currHp[0] < 600000));
            Host.Run(1);
            Assert.True(lose.Ui.activeSelf);
            Assert.Single(server.received.OfType<ClanBossRequest>(), r => r.type == ClanRequestType.DAMAGE_CLAN_BOSS);
            Assert.Equal(new long[] { 599000, 399500 }, server.clanBosses[7].currHp);

            List<TopClanBossRecord> top = Call<List<TopClanBossRecord>>((ok, err) => DungRequestBehaviour.mReadTopClanBoss.Request(ok, err)).reply;
            var topList = WorldBossTests.Open<UiTopClanBoss>(t => t.listUser.AddRange(new[] { Row(), Row() }));
            topList.Show(top);
            Assert.True(topList.listUser[0].gameObject.activeSelf);
            Assert.False(topList.listUser[1].gameObject.activeSelf);
            Assert.Equal(("1", "Ann", "1,500"), (topList.listUser[0].txtTop.text, topList.listUser[0].txtName.text, topList.listUser[0].txtScore.text));

            // Home reads the boss again, with this member's damage, and opens the clan boss home.
            lose.Home.onClick.Invoke();
            Assert.True(Wait(() => lose == null));
            Assert.Equal("ClanBoss", SceneManager.GetActiveScene().name);
            Assert.Equal((1500L, 599000L), (GAMESTATE.mScore, GAMESTATE.clanBoss.currHp[0]));
        }
    }
}
