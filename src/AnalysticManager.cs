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

    public void SetGameStateProperties(int state)
    {
        FirebaseAnalytics.SetUserProperty("game_state", state.ToString());
    }
}
