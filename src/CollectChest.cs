/// <summary>
/// Where chests the player receives come from, for analytics.
/// </summary>
public enum CollectChest
{
    DailyQuest,
    PVPReward
}
