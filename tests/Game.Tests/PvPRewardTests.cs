/*
 * Exercises the PvP reward popup against a running game server, and the PvP badge, match history
 * and ranking screens in the engine host. OpenReward seeds the server's score for user "p1" and
 * wires the confirm dialog, the reward-all panel and the popup. It hides every claim and league
 * marker, then waits for the popup's loading indicator to clear, so later checks see state rebuilt
 * from the server reply. The reward tests claim stage and season rewards and check gold, power
 * items and how many claim requests the server received. The badge and history tests run without
 * the server and drive the views directly.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BraroTo.Data;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WingFunX;
using Xunit;

namespace Game.Tests
{
    public class PvPRewardTests : ServerTest
    {
        /// <summary>
        /// The markers are hidden before waiting, so any marker active afterwards was turned on by
        /// the popup's own refresh rather than left over from wiring. The popup is returned only
        /// after loading has cleared and one more frame has run.
        /// </summary>
        UIPVPReward OpenReward(int points)
        {
            server.pvpScores["p1"] = new PvPUserScore { userId = "p1", pvpPoint = points };
            GAMESTATE.user_id = "p1";
            Host.Wire(Make<DialogConfirm>()).gameObject.SetActive(false);
            Host.Wire(Make<UIRewardAll>(), 57);
            var popup = Host.Wire(Make<UIPVPReward>(), 15);
            // Four combat-power thresholds. With combatPower 2500 the first test expects the third
            // league marker (index 2), and 2500 lies between the second and third thresholds.
            popup.combatList = new float[] { 1000, 2000, 3000, 4000 };
            foreach (GameObject[] group in new[] { popup.btnClaimStage, popup.claimed, popup.btnClaimSeason, popup.claimedSeason, popup.currentLeague })
                foreach (GameObject go in group) go.SetActive(false);
            // The loading object going inactive is the signal that the score reply has been
            // applied; until then the popup's fields are not yet filled.
            Wait(() => !popup.loading.activeSelf);
            Host.Step();
            return popup;
        }

        [Fact]
        public void RewardPopupShowsPointsBarAndCountdownAndPaysStageAndSeasonClaimsOnce()
        {
            // Set before OpenReward so the league picked while the popup loads already sees this
            // power.
            ItemManager.combatPower = 2500;
            var popup = OpenReward(349);
            Assert.Equal("349", popup.txtPVPPoint.text);
            // The bar height follows points plus 100 across both tests: 349 gives 449 and 350
            // gives 450. The width is expected to stay at 51.
            Assert.Equal((51f, 449f), (popup.progress.sizeDelta.x, popup.progress.sizeDelta.y));
            Assert.True(popup.currentLeague[2].activeSelf);
            // 167:59 is just under 168 hours, or seven days. Only the hour and minute prefix is
            // checked because the seconds keep ticking.
            Assert.StartsWith("Reward Time\n167:59:", popup.txtTimeReward.text);
            // At 349 points the first two stages are claimable and the third is not; only the
            // first three buttons are compared.
            Assert.Equal(new[] { true, true, false }, popup.btnClaimStage.Take(3).Select(b => b.activeSelf));

            // This is asserted with no Wait, so the stage claim must pay its 1000 gold and swap
            // button for marker synchronously, without a server round-trip.
            popup.ClickClaimProgress(0);
            Assert.Equal(1000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal((false, true), (popup.btnClaimStage[0].activeSelf, popup.claimed[0].activeSelf));

            // The power count is captured before the claim so that the reward check is relative to
            // whatever count the earlier steps left.
            int power = ItemManager.numPower;
            Assert.True(popup.btnClaimSeason[0].activeSelf);
            popup.ClickClaimSeason();
            // The season claim goes through the server, so the test waits for the claimed marker
            // before reading any results.
            Wait(() => popup.claimedSeason[0].activeSelf);
            // The reward is read back from PlayerPrefs, so the extra power item has to be saved
            // and not only counted in memory.
            Assert.Equal(power + 1, PlayerPrefs.GetInt("NumPower"));
            Assert.Equal((false, true), (popup.btnClaimSeason[0].activeSelf, popup.btnClaimSeason[1].activeSelf));
            // Exactly one claim request reached the server: the stage claim sent none and the
            // season claim sent one.
            Assert.Single(server.received.OfType<ClaimPvPRewardRequest>());
        }

        [Fact]
        public void ARefusedSeasonClaimShowsTheRefusalAndAFailedOneClosesThePopupWithTheError()
        {
            var popup = OpenReward(350);
            Assert.Equal(450f, popup.progress.sizeDelta.y);
            var dialog = DialogConfirm.Instance;
            // With the scores cleared the server has no record for p1, so the season claim is
            // refused rather than failing.
            server.pvpScores.Clear();
            popup.ClickClaimSeason();
            Wait(() => dialog.gameObject.activeSelf);
            // A refusal shows the localized res_stt02 text and leaves the popup open with its
            // claim button still offered.
            Assert.Equal(LocalizationManager.Instance.GetLocalizedValue("res_stt02"), dialog.txtMessage.text);
            Assert.True(popup.btnClaimSeason[0].activeSelf && popup.gameObject.activeSelf);

            // The dialog is hidden first so the following Wait detects it being shown again.
            dialog.gameObject.SetActive(false);
            // Makes the next request fail. A failure, unlike a refusal, closes the popup and hides
            // its loading indicator while the dialog shows a non-empty error.
            server.failNext = 1;
            popup.ClickClaimSeason();
            Wait(() => dialog.gameObject.activeSelf);
            Assert.NotEmpty(dialog.txtMessage.text);
            Assert.False(popup.gameObject.activeSelf || popup.loading.activeSelf);
        }
    }

    public class PvPBadgeAndHistoryTests : EngineTest
    {
        /// <summary>
        /// Converts a point total to a level through GetLevelPvP, parses that level into badge info
        /// and returns the badge with its star count.
        /// </summary>
        static (PvPBadge, int) Tier(int points)
        {
            PvPBadgeInfo info = PvPBadgeInfo.Parse(PVPPointCalculator.GetLevelPvP(points));
            return (info.badge, info.stars);
        }

        [Fact]
        public void BadgeOfThePointsGivesThreeLevelsPerTierFromBronzeOneToDiamondThree()
        {
            Assert.Equal((PvPBadge.Bronze, 1), Tier(0));
            Assert.Equal((PvPBadge.Silver, 2), Tier(500));
            // 9999 points is expected to reach the top tier, Diamond with three stars.
            Assert.Equal((PvPBadge.Diamond, 3), Tier(9999));
            Assert.Equal(PvPBadge.Bronze, PvPBadgeInfo.ToPvPBadgeEnum("Copper"));
            Assert.Equal(PvPBadge.Platinum, PvPBadgeInfo.ToPvPBadgeEnum("Platinum"));
        }

        [Fact]
        public void HistoryRowOpensItsMatchsDetailMarkingTheWinnersOfEachSideAndTheBet()
        {
            // A fixed culture makes the thousands separator in "1,500" and the date text
            // independent of the machine running the test.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var history = Host.Wire(Make<UiUserPvPHistory>());
            // Unity's GetComponentsInChildren skips inactive objects by default. Hiding btnMatch
            // therefore leaves only the two rows built by Show in the button search below.
            history.btnMatch.gameObject.SetActive(false);
            var detail = Host.Wire(Make<UiDetailPvPHistory>());
            // Four detail slots: the player plus the three opponents of a 2vs2 match.
            for (int i = 0; i < 4; i++)
                detail.listUser.Add(Host.Wire(Make<DetailUserPvPHistory>()));
            // 86400000 ms is one day after the Unix epoch, shown as "1970/01/02 00:00:00". The
            // winners "b" and "c" sit in detail slots 2 and 3.
            var match = new PvPUserHistory
            {
                pvpType = PVPType.PvP2vs2, id = "me", name = "Me", cp = 1200, countryCode = "VN", bestSpaceShip = 2,
                opIds = new List<string> { "a", "b", "c" }, opNames = new List<string> { "A", "B", "C" },
                opCp = new List<int> { 1, 2, 3 }, opCountryCode = new List<string> { "US", "FR", "DE" },
                opBestSpaceShip = new List<int> { 1, 1, 1 }, winIds = new List<string> { "b", "c" },
                betType = BetType.Crystal, bet = 1500, timestamp = 86400000
            };
            var duel = new PvPUserHistory
            {
                pvpType = PVPType.PvP1vs1, id = "me", opIds = new List<string> { "a" }, opNames = new List<string> { "A" },
                opCp = new List<int> { 1 }, opCountryCode = new List<string> { "US" }, opBestSpaceShip = new List<int> { 1 }
            };
            // Rows follow list order, so rows[0] is the duel and rows[1] is the 2vs2 match.
            history.Show(new List<PvPUserHistory> { duel, match }, new User { name = "Me" });
            Button[] rows = history.GetComponentsInChildren<Button>();
            Assert.Equal(2, rows.Length);
            rows[0].OnPointerClick(null);
            Assert.Equal("1vs1", detail.typePvP.text);
            rows[1].OnPointerClick(null);
            Assert.Equal(new[] { false, false, true, true }, detail.listUser.Select(u => u.winMark.activeSelf));
            Assert.Equal(("Me", "B"), (detail.listUser[0].txtName.text, detail.listUser[2].txtName.text));
            Assert.Equal(("2vs2", "1,500", "1970/01/02 00:00:00"), (detail.typePvP.text, detail.bet.text, detail.timePlay.text));
            Assert.Equal((true, false), (detail.crytal.activeSelf, detail.gold.activeSelf));

            // With winIds null, the win flag decides instead: a win marks the player's side, slots
            // 0 and 1.
            match.win = true;
            match.winIds = null;
            match.betType = BetType.Gold;
            rows[1].OnPointerClick(null);
            Assert.Equal(new[] { true, true, false, false }, detail.listUser.Select(u => u.winMark.activeSelf));
            Assert.True(detail.gold.activeSelf);

            // Clan and random matches fill their rows as the other duels and 1vs3 matches do.
            duel.pvpType = PVPType.PvP1vs1Clan;
            duel.opNames[0] = "Z";
            rows[0].OnPointerClick(null);
            Assert.Equal("Z", detail.listUser[1].txtName.text);
            // As a 1vs3 random match with the same win flag and no winIds, only the player's own
            // slot 0 is marked.
            match.pvpType = PVPType.PVP1vs3Random;
            rows[1].OnPointerClick(null);
            Assert.Equal(new[] { true, false, false, false }, detail.listUser.Select(u => u.winMark.activeSelf));
        }

        [Fact]
        public void RankingHelperOpensTheRankingScene()
        {
            var helper = Make<TestPVPRanking>();
            helper.ClickAddUser();
            helper.ClickPVPRanking();
            // The scene switch is checked only after a frame has run, since the active scene is
            // read after Step.
            Host.Step();
            Assert.Equal("PvPRanking", SceneManager.GetActiveScene().name);
        }
    }
}
