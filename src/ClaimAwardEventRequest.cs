using BraroTo.Message;

/// <summary>
/// Marks the player's event gift as claimed.
/// </summary>
public class ClaimAwardEventRequest : BaseRequest
{
    public ClaimAwardEventRequest() : base(AbiRequestType.CLAIM_AWARD_EVENT)
    {
    }

    public string id { get; set; }
    public string nameEvent { get; set; }
}
