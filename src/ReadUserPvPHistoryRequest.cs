using BraroTo.Message;

/// <summary>
/// Asks for one user's PvP matches.
/// </summary>
public class ReadUserPvPHistoryRequest : BaseRequest
{
    public ReadUserPvPHistoryRequest() : base(AbiRequestType.READ_PVP_USER_HISTORY)
    {
    }

    public string id { get; set; }
}
