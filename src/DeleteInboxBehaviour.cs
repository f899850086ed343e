/*
 * Fills a delete request with the current user's id and the mail's ibId, and hands it with both
 * callbacks to Send.
 */
using System;
using Clan;

/// <summary>
/// Deletes one of the player's mails.
/// </summary>
public class DeleteInboxBehaviour : ClanCallBehaviour<DeleteInboxRequest, DeleteInboxResponse>
{
    public void Request(string ibId, Action<DeleteInboxResponse> callback, Action<string> callbackErr)
    {
        DeleteInboxRequest request = new DeleteInboxRequest();
        request.userId = GAMESTATE.user_id;
        request.ibId = ibId;
        Send(request, callback, callbackErr);
    }
}
