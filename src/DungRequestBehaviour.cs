using UnityEngine;

/// <summary>
/// Holds one instance of each clan-server request component, all added to this object in Awake, so
/// it must be in the scene before a caller uses one.
/// </summary>
public class DungRequestBehaviour : Singleton<DungRequestBehaviour>
{
    public static CountUnreadInboxBehaviour mCountUnreadInbox;

    public static FetchGlobalInboxBehaviour mFetchGlobalInbox;

    public static FetchReceivedInboxBehaviour mFetchReceivedInbox;

    ContributeClanPointBehaviour mContributeClanPoint;

    protected override void Awake()
    {
        base.Awake();
        mCountUnreadInbox = gameObject.AddComponent<CountUnreadInboxBehaviour>();
        mFetchGlobalInbox = gameObject.AddComponent<FetchGlobalInboxBehaviour>();
        mFetchReceivedInbox = gameObject.AddComponent<FetchReceivedInboxBehaviour>();
        mContributeClanPoint = gameObject.AddComponent<ContributeClanPointBehaviour>();
    }

    /// <summary>
    /// Only a player with a user id can be in a clan, so without one nothing is sent.
    /// </summary>
    public void ContributeClanPoint(ClanPointSupply supply, int point)
    {
        if (!string.IsNullOrEmpty(GAMESTATE.user_id))
            mContributeClanPoint.Request(supply, point);
    }

    /// <summary>
    /// Opens the clan screen for the current user.
    /// </summary>
    public void InitClan()
    {
        Singleton<WaitScene>.Instance.LoadScene("Clan");
    }
}
