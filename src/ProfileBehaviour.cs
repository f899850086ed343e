/*
 * RequestData stores the two callbacks and then posts the id; the base class's sending ends in
 * either OnError or Process, and each of those calls one of the stored callbacks.
 */
using System;
using BraroTo.Message.Impl;

/// <summary>
/// Reads one user's profile; an error or a reply without a user reaches the error callback.
/// </summary>
public class ProfileBehaviour : RequestBehaviour<GetUserScoreRequest, GetUserScoreResponse>
{
    private Action<GetUserScoreResponse> callback;
    private Action<bool> callbackError;

    public void RequestData(string id, Action<GetUserScoreResponse> callback, Action<bool> callbackError)
    {
        this.callback = callback;
        this.callbackError = callbackError;
        GetUserScoreRequest req = new GetUserScoreRequest();
        req.id = id;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callbackError(false);
    }

    public override void Process(GetUserScoreResponse data)
    {
        if (data == null || data.status != 0 || data.user == null)
        {
            // A zero status with a user is the only success; every other reply, like a failed call
            // in OnError, passes false, so callers cannot tell the failures apart.
            callbackError(false);
        }
        else
        {
            callback(data);
        }
    }
}
