using BraroTo.Message;

/// <summary>
/// Asks for the player's final rank in an ended event.
/// </summary>
public class GetAwardEventRequest : BaseRequest
{
    public GetAwardEventRequest() : base(AbiRequestType.GET_AWARD_EVENT)
    {
    }

    public string id { get; set; }
    public string nameEvent { get; set; }
}
