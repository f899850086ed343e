using System;
using Clan;

/// <summary>
/// Sends a mail to the player named by its receiverId.
/// </summary>
public class SendInboxBehaviour : ClanCallBehaviour<SendInboxRequest, SendInboxResponse>
{
    public void Request(Inbox data, Action<SendInboxResponse> callback, Action<string> callbackErr)
    {
        SendInboxRequest request = new SendInboxRequest();
        request.data = data;
        Send(request, callback, callbackErr);
    }
}
