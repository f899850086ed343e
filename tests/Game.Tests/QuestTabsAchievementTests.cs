/*
 * Drives the quest screen's tab badges and its achievement rows in the engine host. Counters
 * resets the achievement counters, VIP and language, so row texts and what is claimable depend
 * only on each test's setup. Achievements builds one row per achievement slot under an inactive
 * object, wires the rows and the controller, then activates it so that its startup finds finished
 * rows. The tests read titles, counts and button states, then claim a row to check the crystal
 * payout, the saved level and the badge.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class QuestTabsAchievementTests : EngineTest
    {
        /// <summary>
        /// Only the booster count varies; the kill, boss and world-boss counters and VIP go to
        /// zero. English is selected so titles can be compared as literal strings.
        /// </summary>
        static void Counters(int booster)
        {
            AchivermentManager.coutBoosterUse = booster;
            AchivermentManager.coutChickenKill = AchivermentManager.timesKillboss = AchivermentManager.playWorldBoss = 0;
            DecodeData.Set(GAMESTATE.VIP, 0);
            Localization.LocalizationManager.Instance.language = "en";
        }

        static AchivementController Achievements()
        {
            var go = new GameObject("Achievements");
            // The object stays inactive until every row and the controller are wired; activation
            // comes only at the end of this method.
            go.SetActive(false);
            var controller = go.AddComponent<AchivementController>();
            controller.listAchivement = Enumerable.Range(0, SyncDataUtil.MAX_ACHIVEMENT).Select(i =>
            {
                var row = new GameObject("row" + i).AddComponent<AchivementModel>();
                row.transform.SetParent(go.transform);
                row.index = i;
                Host.Wire(row, 6);
                row.btnGet.gameObject.AddComponent<Image>();
                row.btnGet.gameObject.AddComponent<ImageChange>().sprites = new[] { new Sprite(), new Sprite() };
                // The stars start hidden so that any star found active later was lit by the row
                // itself.
                foreach (GameObject star in row.listStar) star.SetActive(false);
                return row;
            }).ToArray();
            Host.Wire(controller, 6);
            go.SetActive(true);
            return controller;
        }

        [Fact]
        public void TabsShowBadgesAndAnAchievementRowPaysItsLevelOnce()
        {
            Counters(12);
            // With this claim flag set, the daily-task badge is expected to be on.
            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "2", 1);
            Host.Wire(Make<UIRewardAll>());
            var quest = Host.Wire(Make<UIQuest>());
            quest.btnDailyTask.gameObject.AddComponent<Image>();
            quest.btnAchievement.gameObject.AddComponent<Image>();
            var rows = Achievements().listAchivement;
            Host.Step();
            Assert.True(quest.notiDailyQuest.activeSelf);
            Assert.True(quest.notiAchievement.activeSelf);
            quest.btnAchievement.onClick.Invoke();
            Assert.True(quest.panelAchievement.activeSelf);
            Assert.False(quest.panelDailyTask.activeSelf);

            AchivementModel booster = rows[5];
            Assert.Equal("Use <Color=Yellow>10</Color> boosters", booster.title.text);
            // With 12 boosters used the first goal of 10 is met. The count is shown capped at the
            // goal as "10" with a full bar, and the reward is 5 crystals.
            Assert.Equal(("5", "10", 1f), (booster.txtCrystal.text, booster.txtCurrent.text, booster.percent.fillAmount));
            // Row 4 stays unclaimable because its counter was reset to zero.
            Assert.False(rows[4].btnGet.interactable);

            // Claiming pays 5 crystals and saves level 1 under ACH_BOOSTER_1. The row then moves
            // to the next goal of 50 with a 10-crystal reward and lights its first star. Its
            // button is disabled because 12 is below 50, and the badge turns off.
            booster.btnGet.onClick.Invoke();
            Assert.Equal(5, DecodeData.Get(GAMESTATE.CRYSTAl));
            Assert.Equal(1, PlayerPrefs.GetInt("ACH_BOOSTER_1"));
            Assert.Equal("Use <Color=Yellow>50</Color> boosters", booster.title.text);
            Assert.Equal("10", booster.txtCrystal.text);
            Assert.True(booster.listStar[0].activeSelf);
            Assert.False(booster.btnGet.interactable);
            Assert.False(quest.notiAchievement.activeSelf);

            // A second click on the now-disabled row must pay nothing more and leave the saved
            // level at 1.
            booster.btnGet.onClick.Invoke();
            Assert.Equal(5, DecodeData.Get(GAMESTATE.CRYSTAl));
            Assert.Equal(1, PlayerPrefs.GetInt("ACH_BOOSTER_1"));
        }

        [Fact]
        public void BossStarGoalsReadTheStarsOfTheBossLevelAndAFullAchievementShowsDone()
        {
            Counters(0);
            PlayerPrefs.SetInt("StarBoss4", 2);
            // A stored level of 6 is expected to mark the level row finished, as checked at the
            // end of this test.
            PlayerPrefs.SetInt("ACH_LEVEL_1", 6);
            Host.Wire(Make<UIRewardAll>());
            var quest = Host.Wire(Make<UIQuest>());
            var rows = Achievements().listAchivement;
            Host.Step();

            // Boss 1 has two stars: the one- and two-star goals are met, the three-star one is not.
            Assert.True(rows[1].btnGet.interactable && rows[2].btnGet.interactable);
            Assert.False(rows[3].btnGet.interactable);
            // Each star goal is counted as a single step: a met goal shows "1 / 1" and an unmet
            // one "0 / 1".
            Assert.Equal(("1", "/ 1"), (rows[1].txtCurrent.text, rows[1].txtMax.text));
            Assert.Equal(("0", "/ 1"), (rows[3].txtCurrent.text, rows[3].txtMax.text));
            Assert.True(quest.notiAchievement.activeSelf);

            Assert.True(rows[0].imgDone.activeSelf);
            Assert.False(rows[0].btnGet.gameObject.activeSelf);
            // The finished row keeps showing its last goal as the title.
            Assert.Equal("Reach level 120", rows[0].title.text);
        }
    }
}
