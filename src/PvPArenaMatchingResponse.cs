using BraroTo.Message;

/// <summary>
/// index names the arena rooms the player may join.
/// </summary>
public class PvPArenaMatchingResponse : BaseResponse
{
    public int index { get; set; }
}
