using System.Collections.Generic;
using Clan;

/// <summary>
/// Fetches the mails sent to the player, newest first.
/// </summary>
public class FetchReceivedInboxBehaviour : ClanRequestBehaviour<FetchReceivedInboxRequest, FetchReceivedInboxResponse>
{
    const int Limit = 20;

    private System.Action<List<Inbox>> callback;
    private System.Action<string> callbackErr;

    public void Request(System.Action<List<Inbox>> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        FetchReceivedInboxRequest request = new FetchReceivedInboxRequest();
        request.userId = GAMESTATE.user_id;
        request.skip = 0;
        request.limit = Limit;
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

    /// <summary>
    /// A null reply or a nonzero status is reported as the generic "Error" string.
    /// </summary>
    public override void Process(FetchReceivedInboxResponse data)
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
                callback(data.records ?? new List<Inbox>());
            }
        }
    }
}
