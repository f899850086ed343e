using Clan;

/// <summary>
/// Sends a member's clan point contribution.
/// </summary>
public class ContributeClanPointBehaviour : ClanRequestBehaviour<ContributeClanPointRequest, ContributeClanPointResponse>
{
    public void Send(string id, ClanPointSupply supply, int point)
    {
        ContributeClanPointRequest request = new ContributeClanPointRequest();
        request.id = id;
        request.supply = (int)supply;
        request.point = point;
        PostRequest(request);
    }
}
