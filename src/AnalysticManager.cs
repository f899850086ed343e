using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// The game's own analytics events and user properties, sent to Firebase Analytics.
/// </summary>
public class AnalysticManager : MonoBehaviour
{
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

    public void PlayMode(ModePlay mode)
    {
        FirebaseAnalytics.LogEvent("play_mode", new Parameter("mode", mode.ToString()));
    }

    public void PlayArena()
    {
        FirebaseAnalytics.LogEvent("play_arena");
    }

    public void SetGameStateProperties(int state)
    {
        FirebaseAnalytics.SetUserProperty("game_state", state.ToString());
    }
}
