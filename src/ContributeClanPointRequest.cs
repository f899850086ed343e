using Clan;

public class ContributeClanPointRequest : ClanBaseRequest
{
    public ContributeClanPointRequest() : base(ClanRequestType.CONTRIBUTE_CLAN_POINT)
    {
    }

    public string id { get; set; }
    public int supply { get; set; }
    public int point { get; set; }
}
