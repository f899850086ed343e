/*
 * Sends a player id and point total and hands the server's rangeId to the caller;
 * SurvivalHomeManager runs it first and passes that rangeId on to the join request. It uses the
 * BraroTo.Message base types, not the clan ones, but handles callbacks the same way: stored by
 * Send, error text passed through, and "Error" for a null or nonzero-status reply.
 */
using System;
using BraroTo.Message;

public class PvPSurvivalTrafficResponse : BaseResponse
{
    public PvPSurvivalTrafficResponse()
    {
    }

	public int rangeId { get; set; }
}

public class PvPSurvivalTrafficBehaviour : RequestBehaviour<PvPSurvivalTrafficRequest, PvPSurvivalTrafficResponse>
{
    private System.Action<PvPSurvivalTrafficResponse> callback;
    private System.Action<string> callbackErr;

    public void Send(string id, int point, System.Action<PvPSurvivalTrafficResponse> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        PvPSurvivalTrafficRequest request = new PvPSurvivalTrafficRequest();
        request.id = id;
        request.point = point;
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

    public override void Process(PvPSurvivalTrafficResponse data)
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
                callback(data);
            }
        }
    }
}
