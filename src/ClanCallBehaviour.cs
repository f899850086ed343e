using System;
using Clan;

/// <summary>
/// A clan-server call: a reply of status 0 goes to the callback; a bad status ("Error") or a failed
/// call goes to the error callback. Each send replaces the callbacks of the one before.
/// </summary>
public class ClanCallBehaviour<Req, Res> : ClanRequestBehaviour<Req, Res> where Req : ClanBaseRequest where Res : ClanBaseResponse
{
    Action<Res> callback;
    Action<string> callbackErr;

    protected void Send(Req request, Action<Res> callback, Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;
        PostRequest(request);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        if (callbackErr != null)
        {
            callbackErr(error);
        }
    }

    public override void Process(Res data)
    {
        if (data == null || data.status != 0)
        {
            if (callbackErr != null)
            {
                callbackErr("Error");
            }
        }
        else if (callback != null)
        {
            callback(data);
        }
    }
}
