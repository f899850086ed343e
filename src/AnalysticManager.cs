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

    public void PlayEvent(int level)
    {
        FirebaseAnalytics.LogEvent("play_event", new Parameter("level", level.ToString()));
    }

    public void CollectAwardEvent(int task)
    {
        FirebaseAnalytics.LogEvent("collect_award_event", new Parameter("task", task.ToString()));
    }

    public void VideoPopupClick(string place)
    {
        FirebaseAnalytics.LogEvent("video_popup_click", new Parameter("place", place));
    }

    public void VideoWatched(string place)
    {
        FirebaseAnalytics.LogEvent("video_watched", new Parameter("place", place));
    }
}
