/// <summary>
/// The game's request hub: one object holding the request components, reached through its static
/// members.
/// </summary>
public class DungRequestBehaviour : Singleton<DungRequestBehaviour>
{
    public static ContributeClanPointBehaviour mContributeClanPoint;

    protected override void Awake()
    {
        base.Awake();
        mContributeClanPoint = gameObject.AddComponent<ContributeClanPointBehaviour>();
    }

    /// <summary>
    /// Adds the player's points to the clan's, naming what earned them.
    /// </summary>
    public void ContributeClanPoint(ClanPointSupply supply, int point)
    {
        mContributeClanPoint.Send(GAMESTATE.user_id, supply, point);
    }
}
