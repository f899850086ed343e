/// <summary>
/// PvP rank badges, lowest first.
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
