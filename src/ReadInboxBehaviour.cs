using System;
using Clan;

/// <summary>
/// Marks one of the player's mails read.
/// </summary>
public class ReadInboxBehaviour : ClanCallBehaviour<ReadInboxRequest, ReadInboxResponse>
{
    public void Request(string ibId, Action<ReadInboxResponse> callback, Action<string> callbackErr)
    {
        ReadInboxRequest request = new ReadInboxRequest();
        request.userId = GAMESTATE.user_id;
        request.ibId = ibId;
        Send(request, callback, callbackErr);
    }
}
