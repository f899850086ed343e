/*
 * Leave-survival payload naming the player and the room to leave.
 */
using Clan;

public class LeavePvPSurvivalRequest : ClanBaseRequest
{
	public LeavePvPSurvivalRequest():base(ClanRequestType.LEAVE_PVP_SURVIVAL)
	{
	}

    public string id { get; set; }
    public string roomId { get; set; }
}
