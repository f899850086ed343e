/*
 * Pushes the player's survival state for a room and returns the server's reply through stored
 * callbacks; SurviveBase and SurvivalManager call it on every ping. Send overwrites the callback
 * fields, so overlapping pings share whichever handlers were set last. Failures arrive either as
 * the transport message from OnError or as "Error" for a null or nonzero-status reply.
 */
using Clan;

public class PushDataPvPSurvivalBehaviour : ClanRequestBehaviour<PushDataPvPSurvivalRequest, PushDataPvPSurvivalResponse>
{
    private System.Action<PushDataPvPSurvivalResponse> callback;
    private System.Action<string> callbackErr;

    public void Send(PvPSurvivalUser data,string roomId, System.Action<PushDataPvPSurvivalResponse> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        PushDataPvPSurvivalRequest request = new PushDataPvPSurvivalRequest();
        request.data = data;
        request.roomId = roomId;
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

    public override void Process(PushDataPvPSurvivalResponse data)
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
