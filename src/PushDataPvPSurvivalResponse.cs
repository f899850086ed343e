/*
 * Defines the per-player state sent on each ping and the ping reply, which returns a room snapshot
 * and a trap.
 */
using Clan;


public class PvPSurvivalUser
{
    public string id { get; set; }
    public string name { get; set; }
    public int wave { get; set; }    
    public bool dead { get; set; }    

}
public class PushDataPvPSurvivalResponse : ClanBaseResponse
{
    public PushDataPvPSurvivalResponse()
    {
    }
    
    public PvPSurvivalRoom room { get; set; }
    public PvPSurvivalTrap trap { get; set; }
}
