/*
 * Room snapshot from the server; SurvivalManager declares a win when alive is 1 or below and
 * compares restrictWave with the player's wave.
 */
using System.Collections.Generic;
 
public class PvPSurvivalRoom
{
    public string roomId { get; set; }
    public RoomStatus roomStatus { get; set; }
    public long beginTime { get; set; }
    public List<PvPSurvivalUser> users { get; set; }
    public int alive { get; set; }
    public List<int> trapWaves { get; set; }
    public int restrictWave { get; set; }
    public long restrictTime { get; set; }
}
