/// <summary>
/// The currency a PvP match is played for.
/// </summary>
public enum BetType
{
    Gold,
    Crystal
}
