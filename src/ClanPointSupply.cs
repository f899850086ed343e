/// <summary>
/// What earned the clan points a member contributes.
/// </summary>
public enum ClanPointSupply
{
    WeeklyQuest
}
