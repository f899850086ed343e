using BraroTo.Message;

/// <summary>
/// Asks for the current event's name, phase and seconds left.
/// </summary>
public class GetEventInfoRequest : BaseRequest
{
    public GetEventInfoRequest() : base(AbiRequestType.GET_EVENT_INFO)
    {
    }
}
