using BraroTo.Message;

/// <summary>
/// Asks for the endless leaderboard.
/// </summary>
public class ReadTopEndlessRequest : BaseRequest
{
    public ReadTopEndlessRequest() : base(AbiRequestType.READ_TOP_ENDLESS)
    {
    }
}
