using BraroTo.Message;

/// <summary>
/// Asks which arena rooms a player's run matches: the run's wins and hearts and the player's combat power.
/// </summary>
public class PvPArenaMatchingRequest : BaseRequest
{
    public PvPArenaMatchingRequest() : base(AbiRequestType.PVP_ARENA_MATCHING)
    {
    }

    public string id { get; set; }
    public int win { get; set; }
    public int heart { get; set; }
    public int cp { get; set; }
}
