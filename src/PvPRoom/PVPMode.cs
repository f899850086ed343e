/// <summary>
/// How the PvP room's events are handled: PVPSingle for a match of single players.
/// </summary>
public enum PVPMode
{
    PVPSingle
}
