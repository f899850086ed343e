using Clan;

/// <summary>
/// Clan points a member adds to the clan, with where they come from.
/// </summary>
public class ContributeClanPointRequest : ClanBaseRequest
{
    public ContributeClanPointRequest() : base(ClanRequestType.CONTRIBUTE_CLAN_POINT)
    {
    }

    public string id { get; set; }
    public int clanId { get; set; }
    public ClanPointSupply supply { get; set; }
    public int point { get; set; }
}
