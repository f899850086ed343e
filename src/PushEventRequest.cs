using BraroTo.Message;

/// <summary>
/// Sends the player's event coins and level to the event leaderboard.
/// </summary>
public class PushEventRequest : BaseRequest
{
    public PushEventRequest() : base(AbiRequestType.PUSH_EVENT)
    {
    }

    public string id { get; set; }
    public string name { get; set; }
    public string nameEvent { get; set; }
    public int coin { get; set; }
    public int level { get; set; }
}
