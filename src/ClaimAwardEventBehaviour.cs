using System;
using BraroTo.Message;

/// <summary>
/// Claims the player's event gift; the callback tells whether the server accepted the claim.
/// </summary>
public class ClaimAwardEventBehaviour : RequestBehaviour<ClaimAwardEventRequest, BaseResponse>
{
    private Action<bool> callback;

    public void RequestAwardEvent(Action<bool> callback)
    {
        this.callback = callback;
        ClaimAwardEventRequest req = new ClaimAwardEventRequest();
        req.id = GAMESTATE.user_id;
        req.nameEvent = GAMESTATE.nameEvent;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callback(false);
    }

    public override void Process(BaseResponse data)
    {
        callback(data != null && data.status == 0);
    }
}
