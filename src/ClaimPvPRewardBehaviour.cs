/*
 * Sends a season-reward claim for one id and passes the outcome to the caller's success or error
 * callback.
 */
using System;

public class ClaimPvPRewardBehaviour : RequestBehaviour<ClaimPvPRewardRequest, ClaimPvPRewardResponse>
{
    private Action<ClaimPvPRewardResponse> callback;
    private Action<string> callbackErr;

    /// <summary>
    /// The callbacks are kept in fields, so a second claim sent before the first one answers
    /// replaces them, and both answers go to the newer caller.
    /// </summary>
    public void ClaimPvPReward(string id, Action<ClaimPvPRewardResponse> callback, Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;

        ClaimPvPRewardRequest req = new ClaimPvPRewardRequest();
        req.id = id;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callbackErr(error);
    }

    public override void Process(ClaimPvPRewardResponse data)
    {
        if (data == null || data.status != 0)
        {
            callbackErr("Error");
        }
        else
        {
            callback(data);
        }
    }
}
