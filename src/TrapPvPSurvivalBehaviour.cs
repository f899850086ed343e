/*
 * Sends a trap to the server and reports the outcome; the reply holds nothing beyond the base
 * response. Callbacks are kept in fields set by Send, so a later Send on the same component
 * replaces those of an unanswered one. OnError forwards the transport text, and Process turns a
 * null reply or nonzero status into "Error".
 */
using Clan;

public class TrapPvPSurvivalResponse : ClanBaseResponse
{
}

public class TrapPvPSurvivalBehaviour : ClanRequestBehaviour<TrapPvPSurvivalRequest, TrapPvPSurvivalResponse>
{
    private System.Action<TrapPvPSurvivalResponse> callback;
    private System.Action<string> callbackErr;

    public void Send(PvPSurvivalTrap trap,System.Action<TrapPvPSurvivalResponse> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        TrapPvPSurvivalRequest request = new TrapPvPSurvivalRequest();
        request.trap = trap;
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

    public override void Process(TrapPvPSurvivalResponse data)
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
