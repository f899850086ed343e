using System.Collections.Generic;
using Clan;

/// <summary>
/// Fetches the system mails, sent to every player, newest first.
/// </summary>
public class FetchGlobalInboxBehaviour : FetchInboxBehaviour<FetchGlobalInboxRequest, FetchGlobalInboxResponse>
{
    protected override FetchGlobalInboxRequest MakeRequest()
    {
        FetchGlobalInboxRequest request = new FetchGlobalInboxRequest();
        request.userId = GAMESTATE.user_id;
        request.skip = 0;
        request.limit = Limit;
        return request;
    }

    protected override List<Inbox> Records(FetchGlobalInboxResponse data)
    {
        return data.records;
    }
}
