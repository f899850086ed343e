/*
 * Sends the game's own analytics events and user properties to Firebase Analytics, one method per
 * event. Each method makes a single static FirebaseAnalytics call under a fixed event or property
 * name. None reads fields of the component, so no order of calls is needed. Numbers are turned
 * into strings with ToString before they become parameters, so every event carries them as text.
 */
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// The game's own analytics events and user properties, sent to Firebase Analytics.
/// </summary>
public class AnalysticManager : MonoBehaviour
{
    /// <summary>
    /// AdRewardStart and AdRewardFinish log a pair of events with no parameters, so the two counts
    /// can be set side by side.
    /// </summary>
    public void AdRewardStart()
    {
        FirebaseAnalytics.LogEvent("ad_reward_start");
    }

    public void AdRewardFinish()
    {
        FirebaseAnalytics.LogEvent("ad_reward_finish");
    }

    public void ShowInter()
    {
        FirebaseAnalytics.LogEvent("show_inter");
    }

    /// <summary>
    /// Sets a user property, not an event: true gives spend and false gives not_spend.
    /// </summary>
    public void SetPridictUserProperties(bool isSpendUser)
    {
        FirebaseAnalytics.SetUserProperty("predict_user", isSpendUser ? "spend" : "not_spend");
    }

    /// <summary>
    /// Whether an interstitial was there (1) or not (0) when one was wanted.
    /// </summary>
    public void LoadInter(int loaded)
    {
        FirebaseAnalytics.LogEvent("load_inter", new Parameter("loaded", loaded.ToString()));
    }

    public void DailyTaskDone(int questId)
    {
        FirebaseAnalytics.LogEvent("daily_task_done", new Parameter("quest", questId.ToString()));
    }

    public void ClaimVideoRewardDaily(int index)
    {
        FirebaseAnalytics.LogEvent("claim_video_reward_daily", new Parameter("index", index.ToString()));
    }

    /// <summary>
    /// The id is passed on as given; only level is turned into text.
    /// </summary>
    public void Achievement(string id, int level)
    {
        FirebaseAnalytics.LogEvent("achievement", new Parameter("id", id), new Parameter("level", level.ToString()));
    }

    public void VideoPopupShow(string placement)
    {
        FirebaseAnalytics.LogEvent("video_popup_show", new Parameter("placement", placement));
    }

    public void VideoPopupClick(string placement)
    {
        FirebaseAnalytics.LogEvent("video_popup_click", new Parameter("placement", placement));
    }

    public void VideoWatched(string placement)
    {
        FirebaseAnalytics.LogEvent("video_watched", new Parameter("placement", placement));
    }

    /// <summary>
    /// The parameters are sent as card then type, the reverse of the argument order.
    /// </summary>
    public void UnlockCard(int typeCard, string idCard)
    {
        FirebaseAnalytics.LogEvent("unlock_card", new Parameter("card", idCard), new Parameter("type", typeCard.ToString()));
    }

    public void PlayEvent(int level)
    {
        FirebaseAnalytics.LogEvent("play_event", new Parameter("level", level.ToString()));
    }

    public void CollectAwardEvent(int task)
    {
        FirebaseAnalytics.LogEvent("collect_award_event", new Parameter("task", task.ToString()));
    }

    /// <summary>
    /// The mode goes as the enum member's name, as Enum.ToString gives it. A value with no named
    /// member goes as its number.
    /// </summary>
    public void PlayMode(ModePlay mode)
    {
        FirebaseAnalytics.LogEvent("play_mode", new Parameter("mode", mode.ToString()));
    }

    public void PlayArena()
    {
        FirebaseAnalytics.LogEvent("play_arena");
    }

    /// <summary>
    /// A user property, like predict_user, holding the state number as text.
    /// </summary>
    public void SetGameStateProperties(int state)
    {
        FirebaseAnalytics.SetUserProperty("game_state", state.ToString());
    }

    /// <summary>
    /// The place parameter is sent next to item even when the caller leaves it out.
    /// </summary>
    public void CustomItem(string item, string place = "")
    {
        FirebaseAnalytics.LogEvent("custom_item", new Parameter("item", item), new Parameter("place", place));
    }

    public void PlayCampaignType(int level, int difficult)
    {
        FirebaseAnalytics.LogEvent("play_campaign", new Parameter("level", level.ToString()), new Parameter("difficult", difficult.ToString()));
    }

    public void DoneQuest(int quest)
    {
        FirebaseAnalytics.LogEvent("done_weeky_quest", new Parameter("quest", quest.ToString()));
    }

    public void CollectTicket(int value, string source)
    {
        // value is turned into text and source is sent as given.
        FirebaseAnalytics.LogEvent("collect_ticket", new Parameter("value", value.ToString()), new Parameter("source", source));
    }

    public void ShowDoubleGold()
    {
        FirebaseAnalytics.LogEvent("show_double_gold");
    }

    public void ClickDoubleGold()
    {
        FirebaseAnalytics.LogEvent("click_double_gold");
    }

    public void ShowBonus(string type)
    {
        FirebaseAnalytics.LogEvent("show_bonus", new Parameter("type", type));
    }

    public void ClickBonus()
    {
        FirebaseAnalytics.LogEvent("click_bonus");
    }

    public void ClickBonusCrystal()
    {
        FirebaseAnalytics.LogEvent("click_bonus_crystal");
    }

    public void ShowSaveMe()
    {
        FirebaseAnalytics.LogEvent("show_save_me");
    }

    /// <summary>
    /// Logged as buy_drone. All three numbers go as text: drone, pay_with and user_level.
    /// </summary>
    public void BuyMiniShip(int drone, int payWith, int userLevel)
    {
        FirebaseAnalytics.LogEvent("buy_drone", new Parameter("drone", drone.ToString()), new Parameter("pay_with", payWith.ToString()), new Parameter("user_level", userLevel.ToString()));
    }

    /// <summary>
    /// Logged as upgrade_drone, with the same parameters as BuyMiniShip plus level_up.
    /// </summary>
    public void UpdateMiniShip(int drone, int levelUp, int payWith, int userLevel)
    {
        FirebaseAnalytics.LogEvent("upgrade_drone", new Parameter("drone", drone.ToString()), new Parameter("level_up", levelUp.ToString()), new Parameter("pay_with", payWith.ToString()), new Parameter("user_level", userLevel.ToString()));
    }

    /// <summary>
    /// Wins and losses log the same level and mode parameters under separate event names, so the
    /// two can be counted apart.
    /// </summary>
    public void WinDroneMission(int level, int mode)
    {
        FirebaseAnalytics.LogEvent("win_drone_mission", new Parameter("level", level.ToString()), new Parameter("mode", mode.ToString()));
    }

    public void LoseDroneMission(int level, int mode)
    {
        FirebaseAnalytics.LogEvent("lose_drone_mission", new Parameter("level", level.ToString()), new Parameter("mode", mode.ToString()));
    }
}
