using Clan;

public class ContributeClanPointBehaviour : ClanCallBehaviour<ContributeClanPointRequest, ClanBaseResponse>
{
    public void Request(ClanPointSupply supply, int point)
    {
        ContributeClanPointRequest request = new ContributeClanPointRequest();
        request.id = GAMESTATE.user_id;
        request.clanId = GAMESTATE.clanId;
        request.supply = supply;
        request.point = point;
        Send(request, null, null);
    }
}
