/// <summary>
/// The kind of PvP match a history record tells of.
/// </summary>
public enum PVPType
{
    PvP1vs1,
    PvP1vs1Chat,
    PvP1vs1Super,
    PvP1vs3,
    PvP1vs3Super,
    PvP2vs2,
    PvP2vs2Super,
    PVPArena,
    PvP1vs1Clan,
    PVP1vs1Random,
    PVP1vs3Random,
    PVP1vs1ClanTour
}
