/*
 * Requests one user's PvP score and hands either the reply or an error text to the caller's
 * callbacks.
 */
using BraroTo.Data;
using System;
using UnityEngine;

public class ReadPvPUserScoreBehaviour : RequestBehaviour<ReadPvPUserScoreRequest, ReadPvPUserScoreResponse>
{
    private Action<string> callbackError;
    private Action<ReadPvPUserScoreResponse> callback;

    public void ReadPvP(string id, Action<ReadPvPUserScoreResponse> callback, Action<string> callbackError)
    {
        this.callback = callback;
        this.callbackError = callbackError;

        ReadPvPUserScoreRequest req = new ReadPvPUserScoreRequest();
        req.id = id;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callbackError(error);
    }

    public override void Process(ReadPvPUserScoreResponse data)
    {
        // A missing reply or any nonzero status counts as failure and is reported with the fixed
        // text "Error", so callers get a non-empty message on this path.
        if (data == null || data.status != 0)
        {
            callbackError("Error");
            MGDebug.Log(DevId.Quarelix, "Lỗi");
        }
        else
        {
            callback(data);
        }
    }
}
