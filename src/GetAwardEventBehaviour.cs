using System;
using BraroTo.Data;

/// <summary>
/// Reads the player's event award: OK gives the rank and a gift waiting (CheckClamGive 1),
/// HAD_REWARDED a claimed gift (2), REWARD_NOT_FOUND no gift (0). The callback tells whether the
/// server answered.
/// </summary>
public class GetAwardEventBehaviour : RequestBehaviour<GetAwardEventRequest, GetAwardEventResponse>
{
    private Action<bool> callback;

    public void Request(Action<bool> callback)
    {
        this.callback = callback;
        GetAwardEventRequest req = new GetAwardEventRequest();
        req.id = GAMESTATE.user_id;
        req.nameEvent = GAMESTATE.nameEvent;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callback(false);
    }

    public override void Process(GetAwardEventResponse data)
    {
        if (data == null)
        {
            callback(false);
            return;
        }
        switch ((EventStt)data.status)
        {
            case EventStt.OK:
                GAMESTATE.rank = data.rank;
                GAMESTATE.CheckClamGive = 1;
                break;
            case EventStt.HAD_REWARDED:
                GAMESTATE.CheckClamGive = 2;
                break;
            case EventStt.REWARD_NOT_FOUND:
                GAMESTATE.CheckClamGive = 0;
                break;
            default:
                callback(false);
                return;
        }
        GAMESTATE.awardevent = data;
        callback(true);
    }
}
