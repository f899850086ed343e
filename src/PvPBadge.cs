/// <summary>
/// PvP rank badges, lowest first; None before the first badge.
/// </summary>
public enum PvPBadge
{
    None,
    Bronze,
    Silver,
    Gold,
    Platinum,
    Diamond
}
