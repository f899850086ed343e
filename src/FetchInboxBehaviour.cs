using System.Collections.Generic;
using Clan;

/// <summary>
/// Fetches a page of mails, newest first; the subclass makes the request and reads its records.
/// </summary>
public abstract class FetchInboxBehaviour<Req, Res> : ClanRequestBehaviour<Req, Res> where Req : ClanBaseRequest where Res : ClanBaseResponse
{
    protected const int Limit = 20;

    private System.Action<List<Inbox>> callback;
    private System.Action<string> callbackErr;

    protected abstract Req MakeRequest();

    protected abstract List<Inbox> Records(Res data);

    public void Request(System.Action<List<Inbox>> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;
        PostRequest(MakeRequest());
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        if (callbackErr != null)
        {
            callbackErr(error);
        }
    }

    /// <summary>
    /// A null reply or a nonzero status is reported as the generic "Error" string.
    /// </summary>
    public override void Process(Res data)
    {
        if (data == null || data.status != 0)
        {
            if (callbackErr != null)
            {
                callbackErr("Error");
            }
        }
        else
        {
            if (callback != null)
            {
                callback(Records(data) ?? new List<Inbox>());
            }
        }
    }
}
