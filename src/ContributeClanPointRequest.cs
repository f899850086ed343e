using Clan;

/// <summary>
/// Adds point clan points, earned from supply, to the clan of the player userId.
/// </summary>
public class ContributeClanPointRequest : ClanBaseRequest
{
    public string userId;

    public ClanPointSupply supply;

    public int point;

    public ContributeClanPointRequest() : base(ClanRequestType.CONTRIBUTE_CLAN_POINT)
    {
    }
}
