/// <summary>
/// Where crystals the player receives come from, for analytics.
/// </summary>
public enum CollectCrystal
{
    Achievement,
    DailyQuest,
    DailyQuestX2,
    DailyVideoReward,
    DroneMission,
    Event,
    PVPReward,
    PvPArena,
    Subscription,
    VideoReward,
    WeekyQuest,
    WeekyQuestX2
}
