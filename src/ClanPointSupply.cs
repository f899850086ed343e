/// <summary>
/// Where clan points a member contributes come from.
/// </summary>
public enum ClanPointSupply
{
    DailyQuest,
    WeeklyQuest,
    BossWorld
}
