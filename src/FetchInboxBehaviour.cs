using System.Collections.Generic;
using Clan;

/// <summary>
/// Fetches a page of mails, newest first; the subclass makes the request and reads its records.
/// A null reply or a nonzero status is reported as the generic "Error" string.
/// </summary>
public abstract class FetchInboxBehaviour<Req, Res> : ClanCallBehaviour<Req, Res> where Req : ClanBaseRequest where Res : ClanBaseResponse
{
    protected const int Limit = 20;

    protected abstract Req MakeRequest();

    protected abstract List<Inbox> Records(Res data);

    public void Request(System.Action<List<Inbox>> callback, System.Action<string> callbackErr)
    {
        Send(MakeRequest(), data => callback(Records(data) ?? new List<Inbox>()), callbackErr);
    }
}
