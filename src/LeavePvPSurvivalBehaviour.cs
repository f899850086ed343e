/*
 * Sends a leave request for a player id and room id and routes the reply to the stored callbacks.
 * The callbacks live in fields set by Send, so each instance serves one pending request at a time.
 */
using Clan;

public class LeavePvPSurvivalBehaviour : ClanRequestBehaviour<LeavePvPSurvivalRequest, LeavePvPSurvivalResponse>
{
    private System.Action<LeavePvPSurvivalResponse> callback;
    private System.Action<string> callbackErr;

	public void Send(string id, string roomId, System.Action<LeavePvPSurvivalResponse> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        LeavePvPSurvivalRequest request = new LeavePvPSurvivalRequest();
        request.id = id;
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

    public override void Process(LeavePvPSurvivalResponse data)
    {
        // A missing reply and any nonzero status both count as failure and are reported with the
        // generic text "Error", not a server message.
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
