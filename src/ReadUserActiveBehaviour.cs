using System;
using System.Collections.Generic;
using Clan;

/// <summary>
/// Reads the list of active players; a failed call or a nonzero status reaches the error callback.
/// </summary>
public class ReadUserActiveBehaviour : ClanRequestBehaviour<ReadUserActiveRequest, ReadUserActiveResponse>
{
    Action<List<TopClanBossRecord>> callback;
    Action<bool> callbackErr;

    public void Request(Action<List<TopClanBossRecord>> callback, Action<bool> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;
        PostRequest(new ReadUserActiveRequest());
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callbackErr(true);
    }

    public override void Process(ReadUserActiveResponse data)
    {
        if (data == null || data.status != 0)
            callbackErr(true);
        else
            callback(data.users);
    }
}
