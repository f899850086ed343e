/// <summary>
/// Which of gold or crystal a player is shorter of.
/// </summary>
public enum GroupGoldCrystal
{
    GOLD,
    CRYSTAL
}
