using Clan;

/// <summary>
/// Sends the player's clan point contributions; nothing waits for the reply.
/// </summary>
public class ContributeClanPointBehaviour : ClanRequestBehaviour<ContributeClanPointRequest, ContributeClanPointResponse>
{
    public void Request(ClanPointSupply supply, int point)
    {
        ContributeClanPointRequest request = new ContributeClanPointRequest();
        request.userId = GAMESTATE.user_id;
        request.supply = supply;
        request.point = point;
        PostRequest(request);
    }
}
