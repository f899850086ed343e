/*
 * Builds the daily quest screen as its scene holds it, then drives it through DailyQuestManager,
 * ItemManager and PlayerPrefs. The facts check row states, milestone buttons, VIP reward doubling
 * and the video track. Screen resets the user, VIP level and language, then makes the managers and
 * the UIQuest parent. It wires six rows whose claim buttons pass their 1-based row to
 * ClickClaimItemQuest, and three milestone buttons that pass 1, 3 or 5 to ClickClaimDailyQuest.
 * The tests mark a row as claimed by setting PREF_CLAIM_ITEM_QUEST plus its row number to 2.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DailyQuestTests : EngineTest
    {
        /// <summary>
        /// Named UI object with an Image and an Animator, used for the done markers, milestone and
        /// video buttons.
        /// </summary>
        static GameObject Ui(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<Image>();
            go.AddComponent<Animator>();
            return go;
        }

        /// The daily quest screen as its scene holds it: the managers, the quest tabs, six rows and
        /// milestone buttons that start closed.
        static UIDailyQuest Screen()
        {
            // Each fact starts with no user id, at VIP 0 and in English, so the button texts
            // match.
            GAMESTATE.user_id = null;
            DecodeData.Set(GAMESTATE.VIP, 0);
            Localization.LocalizationManager.Instance.language = "en";
            FBRemoteConfigManager.Instance.InitDefault();
            Make<LoadDataJson>();
            Make<DailyQuestManager>();
            Host.Wire(Make<UIRewardAll>(), 25);
            var quest = Host.Wire(Make<UIQuest>());
            quest.btnDailyTask.gameObject.AddComponent<Image>();
            quest.btnAchievement.gameObject.AddComponent<Image>();

            var go = new GameObject("DailyQuest");
            go.SetActive(false);
            var daily = go.AddComponent<UIDailyQuest>();
            // Rows are numbered 1 to 6, and each button passes its own number, so row indices here
            // are 1-based.
            daily.listQuest = Enumerable.Range(1, 6).Select(row =>
            {
                var item = Host.Wire(Make<QuestItem>("quest" + row));
                item.btnClaim.gameObject.AddComponent<Image>();
                item.btnClaim.onClick.AddListener(() => daily.ClickClaimItemQuest(row));
                return item;
            }).ToList();
            daily.questCompleted = Enumerable.Range(0, 5).Select(i => Ui("done" + i)).ToList();
            daily.btnClaimStep1 = Ui("step1").AddComponent<Button>();
            daily.btnClaimStep3 = Ui("step3").AddComponent<Button>();
            daily.btnClaimStep5 = Ui("step5").AddComponent<Button>();
            daily.btnClaimVideo = Enumerable.Range(0, 3).Select(i => Ui("video" + i).AddComponent<Button>()).ToArray();
            daily.objWatchNow = Enumerable.Range(0, 3).Select(i => Ui("watch" + i).AddComponent<Text>().gameObject).ToArray();
            Host.Wire(daily);
            // Milestones start closed; LoadDataToUI opens one once enough rows are claimed.
            foreach (var (button, milestone) in new[] { (daily.btnClaimStep1, 1), (daily.btnClaimStep3, 3), (daily.btnClaimStep5, 5) })
            {
                button.interactable = false;
                button.onClick.AddListener(() => daily.ClickClaimDailyQuest(milestone));
            }
            // Activating and then stepping once runs the screen's enable and start logic with
            // every field set.
            go.SetActive(true);
            Host.Step();
            return daily;
        }

        [Fact]
        public void ARowGoesFromGoToClaimToDoneAndMilestonesOpenAtOneThreeAndFive()
        {
            UIDailyQuest daily = Screen();
            QuestItem row = daily.listQuest[0];
            int id = DailyQuestManager.campain_Quest;
            // The campaign quest id picks its entry in listDailyQuest at id - 1 to get the target
            // count.
            int require = LoadDataJson.instance.listDailyQuest[id - 1].require;
            Assert.Equal(("Go", daily.sprBtnGo, 0f), (row.txtClaim.text, row.btnClaim.image.sprite, row.imgProgress.fillAmount));

            // One short of the target keeps the row on Go with a bar of (require - 1) / require; a
            // target of 5 gives 0.8.
            DailyQuestManager.UpdateData(require - 1, TypeDailyQuest.CAMPAIN, id);
            // Boss progress sent under an id that is not boss_Quest is ignored: whichever of 9 or
            // 10 differs from it is used, so boss_Value stays 0.
            DailyQuestManager.UpdateData(5, TypeDailyQuest.BOSS, DailyQuestManager.boss_Quest == 9 ? 10 : 9);
            daily.LoadDataToUI();
            Assert.Equal("Go", row.txtClaim.text);
            Assert.Equal((require - 1f) / require, row.imgProgress.fillAmount, 3);
            Assert.Equal(0, DailyQuestManager.boss_Value);

            // Reaching the target turns the row to Claim with a full bar and raises the
            // notification. Milestone 1 still waits for the claim.
            DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, id);
            daily.LoadDataToUI();
            Assert.Equal(("Claim", daily.sprBtnClaim, 1f), (row.txtClaim.text, row.btnClaim.image.sprite, row.imgProgress.fillAmount));
            Assert.True(DailyQuestManager.GetNotifiCation());
            Assert.False(daily.btnClaimStep1.interactable);

            // Claiming pays 500 gold and marks the row Done; the second click pays nothing.
            row.btnClaim.onClick.Invoke();
            Assert.Equal(500, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(("Done", daily.sprBtnDone, false), (row.txtClaim.text, row.btnClaim.image.sprite, row.btnClaim.interactable));
            Assert.Equal("1", daily.txtQuestComplete.text);
            row.btnClaim.onClick.Invoke();
            Assert.Equal(500, DecodeData.Get(GAMESTATE.GOLD));

            // Milestone 1 pays 1000 gold once; 3 pays a crystal and 5 a chest as the codes 1000,1,11 say.
            Assert.True(daily.btnClaimStep1.interactable);
            Assert.False(daily.btnClaimStep3.interactable);
            daily.btnClaimStep1.onClick.Invoke();
            Assert.Equal(1500, DecodeData.Get(GAMESTATE.GOLD));
            Assert.False(daily.btnClaimStep1.interactable);
            // With the milestone taken and no other row ready, the tab's notification goes off.
            Assert.False(UIQuest.instance.notiDailyQuest.activeSelf);

            // Rows 2 and 3 marked claimed make three done, which opens milestone 3 but not 5.
            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "2", 2);
            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "3", 2);
            daily.LoadDataToUI();
            Assert.True(daily.btnClaimStep3.interactable);
            Assert.False(daily.btnClaimStep5.interactable);
            daily.btnClaimStep3.onClick.Invoke();
            Assert.Equal(1, DecodeData.Get(GAMESTATE.CRYSTAl));

            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "4", 2);
            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + "5", 2);
            daily.LoadDataToUI();
            // Milestones already taken stay closed after reloading.
            Assert.False(daily.btnClaimStep1.interactable || daily.btnClaimStep3.interactable);
            daily.btnClaimStep5.onClick.Invoke();
            Assert.Equal(1, PlayerPrefs.GetInt("NormalChest"));
            // Milestone 5 adds a chest and leaves gold and crystals as they were.
            Assert.Equal((1500, 1), (DecodeData.Get(GAMESTATE.GOLD), DecodeData.Get(GAMESTATE.CRYSTAl)));
        }

        [Fact]
        public void FromVipTenMilestonesPayTwiceWhatTheirCodesSay()
        {
            UIDailyQuest daily = Screen();
            DecodeData.Set(GAMESTATE.VIP, 10);
            // daily_quest_reward is static, so the finally block restores the value the other
            // tests expect.
            ItemManager.daily_quest_reward = "1000,7,11";
            try
            {
                daily.SetInfoQuestReward();
                // At VIP 10 each reward doubles: 1000 gold shows 2,000, 7 crystals x14, and the
                // chest x2.
                Assert.Equal(new[] { "2,000", "x14", "x2" }, daily.txtQuestReward.Select(t => t.text));
                // All five rows marked claimed open every milestone.
                for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + i, 2);
                daily.LoadDataToUI();
                daily.btnClaimStep3.onClick.Invoke();
                daily.btnClaimStep5.onClick.Invoke();
                Assert.Equal((14, 2), (DecodeData.Get(GAMESTATE.CRYSTAl), PlayerPrefs.GetInt("NormalChest")));
            }
            finally
            {
                ItemManager.daily_quest_reward = "1000,1,11";
            }
        }

        [Fact]
        public void TheAdsTrackCountsTodaysVideosPaysEachStageOnceAndStartsAgainNextDay()
        {
            UIDailyQuest daily = Screen();
            ItemManager items = Singleton<ItemManager>.Instance;
            // A fresh profile is on play day 1.
            Assert.Equal(1, items.GetDayTotalPlay());
            Assert.Equal("0", daily.txtVideoWatched.text);

            // The first day's stages are 1, 4 and 8 videos.
            for (int i = 0; i < 4; i++) items.SetDailyVideoWatched(1);
            daily.SetInfoVideoReward();
            Assert.Equal("4", daily.txtVideoWatched.text);
            // 4 of the day's top stage of 8 fills half the bar. Stages 1 and 4 are reached, so
            // their buttons read Claim.
            Assert.Equal(0.5f, daily.imgProgressVideo.fillAmount, 3);
            Assert.Equal(new[] { "Claim", "Claim", "Watch Now" }, daily.objWatchNow.Select(o => o.GetComponent<Text>().text));

            daily.ClickClaimVideo(1);
            // The repeated claim pays nothing more: 2000 gold stays, and that stage's button and
            // marker switch off.
            daily.ClickClaimVideo(1);
            Assert.Equal(2000, DecodeData.Get(GAMESTATE.GOLD));
            Assert.False(daily.objWatchNow[1].activeSelf);
            Assert.False(daily.btnClaimVideo[1].interactable);

            // Back-dating both stored days makes CheckTimePlay start a new day: watched and
            // claimed counts reset and the play-day count moves to 2.
            PlayerPrefs.SetString("DailyQuestDay", "19990101");
            PlayerPrefs.SetString("LastDayPlay", "19990101");
            DailyQuestManager.instance.CheckTimePlay();
            Assert.Equal((0, 0, 2), (items.GetDailyVideoWatched(), items.GetDailyVideoClaimed(1), items.GetDayTotalPlay()));

            // Short of a stage, the button sends the player where a video can be watched.
            PlayerPrefs.SetString("CountDownFreeGold", System.DateTime.Now.AddHours(1).ToBinary().ToString());
            PlayerPrefs.SetInt("ClaimVideoNew", 1);
            daily.ClickClaimVideo(0);
            // 3 s gives the scene change time to finish before the check.
            Host.Run(3);
            Assert.Equal("ChoseLevel", SceneManager.GetActiveScene().name);
        }
    }
}
