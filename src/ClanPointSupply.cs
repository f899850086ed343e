/// <summary>
/// Where clan points the player contributes come from.
/// </summary>
public enum ClanPointSupply
{
    DailyQuest,
    WeeklyQuest,
    BossWorld
}
