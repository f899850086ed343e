/*
 * Asks for the first page of the player's received mails, with skip 0 and up to Limit (20)
 * records. The records come back unchanged, and the base class turns null into an empty list.
 */
using System.Collections.Generic;
using Clan;

/// <summary>
/// Fetches the mails sent to the player, newest first.
/// </summary>
public class FetchReceivedInboxBehaviour : FetchInboxBehaviour<FetchReceivedInboxRequest, FetchReceivedInboxResponse>
{
    protected override FetchReceivedInboxRequest MakeRequest()
    {
        FetchReceivedInboxRequest request = new FetchReceivedInboxRequest();
        request.userId = GAMESTATE.user_id;
        request.skip = 0;
        request.limit = Limit;
        return request;
    }

    protected override List<Inbox> Records(FetchReceivedInboxResponse data)
    {
        return data.records;
    }
}
