/*
 * Join-survival payload, tagged with its request type through the base constructor.
 */
using Clan;

public class JoinPvPSurvivalRequest : ClanBaseRequest
{
    public JoinPvPSurvivalRequest():base(ClanRequestType.JOIN_PVP_SURVIVAL)
    {
    }

    public string id { get; set; }
    public string name { get; set; }
    public int rangeId { get; set; }
}
