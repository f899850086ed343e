/*
 * Ping payload: the player's state snapshot and the room it belongs to.
 */
using Clan;

public class PushDataPvPSurvivalRequest : ClanBaseRequest
{
    public PushDataPvPSurvivalRequest() : base(ClanRequestType.PUSH_DATA_PVP_SURVIVAL)
    {
    }

    public PvPSurvivalUser data { get; set; }
    public string roomId { get; set; }
    
}
