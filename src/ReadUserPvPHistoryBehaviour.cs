/*
 * Request stores both callbacks and posts the id; the base class then ends in OnError, which
 * passes on the transport error text, or in Process, which gets the decoded reply.
 */
using System;
using System.Collections.Generic;
using BraroTo.Data;

/// <summary>
/// Reads one user's PvP matches; a failed status reaches the error callback as "Error".
/// </summary>
public class ReadUserPvPHistoryBehaviour : RequestBehaviour<ReadUserPvPHistoryRequest, ReadUserPvPHistoryResponse>
{
    private Action<List<PvPUserHistory>> callback;
    private Action<string> callbackError;

    public void Request(string id, Action<List<PvPUserHistory>> callback, Action<string> callbackError)
    {
        this.callback = callback;
        this.callbackError = callbackError;
        ReadUserPvPHistoryRequest req = new ReadUserPvPHistoryRequest();
        req.id = id;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callbackError(error);
    }

    public override void Process(ReadUserPvPHistoryResponse data)
    {
        if (data == null || data.status != 0)
        {
            callbackError("Error");
        }
        else
        {
            // A missing list becomes an empty one, so the callback never gets null, and a user
            // with no matches still counts as a success.
            callback(data.histories ?? new List<PvPUserHistory>());
        }
    }
}
