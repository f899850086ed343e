/// <summary>
/// The PvP mode the player has entered; None outside PvP.
/// </summary>
public enum PvPMode
{
    None,
    PVPArena
}
