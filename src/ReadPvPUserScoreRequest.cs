using BraroTo.Message;

/// <summary>
/// Reads one user's PvP score and season state.
/// </summary>
public class ReadPvPUserScoreRequest : BaseRequest
{
    public ReadPvPUserScoreRequest() : base(AbiRequestType.READ_PVP_USER_SCORE)
    {
    }

    public string id { get; set; }
}
