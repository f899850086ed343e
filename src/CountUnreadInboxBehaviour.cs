using Clan;

/// <summary>
/// Asks how many of the player's mails are unread: those sent to the player and the system ones.
/// </summary>
public class CountUnreadInboxBehaviour : ClanRequestBehaviour<CountUnreadInboxRequest, CountUnreadInboxResponse>
{
    private System.Action<int, int> callback;

    public void Request(System.Action<int, int> callback)
    {
        this.callback = callback;

        CountUnreadInboxRequest request = new CountUnreadInboxRequest();
        request.userId = GAMESTATE.user_id;
        PostRequest(request);
    }

    /// <summary>
    /// A failed call leaves the counts as they were.
    /// </summary>
    public override void Process(CountUnreadInboxResponse data)
    {
        if (data != null && data.status == 0 && callback != null)
        {
            callback(data.unreadInbox, data.unreadGlobal);
        }
    }
}
