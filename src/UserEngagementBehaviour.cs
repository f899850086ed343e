/*
 * Sends a user-engagement request through ARRequestBehaviour and reports to an optional callback.
 * It passes 0 when the reply has status OK, and -1 on a transport failure, an empty reply or any
 * other status. Send stores the callback in a field, so a second Send before the first finishes
 * replaces it.
 */
using UnityEngine;
using System;
using GameDevWare.Serialization;

public class UserEngagementBehaviour : ARRequestBehaviour<UserEngagementRequest, UserEngagementResponse>
{
    Action<int> callback;
    public void Send(string id, string os, string country, string campaign, int engageId, Action<int> callback = null)
    {
        this.callback = callback;

        UserEngagementRequest request = new UserEngagementRequest();
        request.id = id;
        request.os = os;
        request.country = country;
        request.campaign = campaign;
        request.engageId = engageId;
        // Uses the defaults: a 10-second timeout and a single attempt.
        PostRequest(request);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        if (callback != null)
            callback(-1);
    }

    public override void Process(UserEngagementResponse data)
    {
        // A null reply comes from an empty response body.
        if (data == null || data.status != ARBaseResponse.Status.OK)
        {
            if (callback != null)
                callback(-1);
        }
        else
        {
            if (callback != null)
                callback(0);
        }
    }
}
