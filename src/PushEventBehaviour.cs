/// <summary>
/// Pushes the player's event score; the leaderboard that comes back becomes GAMESTATE.EV.
/// </summary>
public class PushEventBehaviour : RequestBehaviour<PushEventRequest, PushEventResponse>
{
    public void Request(int coin, int level)
    {
        PushEventRequest req = new PushEventRequest();
        req.id = GAMESTATE.user_id;
        req.name = GAMESTATE.name;
        req.nameEvent = GAMESTATE.nameEvent;
        req.coin = coin;
        req.level = level;
        PostRequest(req);
    }

    public override void Process(PushEventResponse data)
    {
        if (data != null && data.status == 0 && data.top != null)
        {
            GAMESTATE.EV = data.top;
        }
    }
}
