/// <summary>
/// Firebase events of the game; enabled by the start-up scene.
/// </summary>
public class FirebaseManager : TSingleton<FirebaseManager>
{
    void Start()
    {
        TSingleton<AdmobManager>.Instance.LoadConfig();
    }

    /// <summary>
    /// Reads the ended event's award for the player (rank and whether it waits or is claimed);
    /// the callback tells whether it could be read.
    /// </summary>
    public void CheckGiveGift(System.Action<bool> callback)
    {
        DungRequestBehaviour.mGetAwardEvent.Request(callback);
    }

    public void PushcountUserPlayEvent()
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent("user_play_event", new Firebase.Analytics.Parameter("event", GAMESTATE.nameEvent));
    }
}
