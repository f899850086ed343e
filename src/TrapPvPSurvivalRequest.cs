/*
 * Trap payload: the trap itself and a room id, tagged with its request type.
 */
using Clan;

public class TrapPvPSurvivalRequest:ClanBaseRequest
{
	public TrapPvPSurvivalRequest():base(ClanRequestType.TRAP_PVP_SURVIVAL)
	{
	}

    public PvPSurvivalTrap trap { get; set; }
    public string roomId { get; set; }
}
