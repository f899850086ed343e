/*
 * Sends a join-survival request for a player id, name and range id and routes the reply to one of
 * two caller callbacks. Send stores both callbacks before posting, so a later Send on the same
 * instance replaces the handlers of one still pending. Transport errors pass their message
 * through; a null reply or a nonzero status yields the fixed text "Error".
 */
using Clan;

public class JoinPvPSurvivalResponse : ClanBaseResponse
{
    public PvPSurvivalRoom room { get; set; }
    public int point { get; set; }
}

public class JoinPvPSurvivalBehaviour : ClanRequestBehaviour<JoinPvPSurvivalRequest, JoinPvPSurvivalResponse>
{
    private System.Action<JoinPvPSurvivalResponse> callback;
    private System.Action<string> callbackErr;

    public void Send(string id, string name, int rangeId, System.Action<JoinPvPSurvivalResponse> callback, System.Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        JoinPvPSurvivalRequest request = new JoinPvPSurvivalRequest();
        request.id = id;
        request.name = name;
        request.rangeId = rangeId;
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

    public override void Process(JoinPvPSurvivalResponse data)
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
