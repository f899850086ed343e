/// <summary>
/// Where crystals were earned; sent with the earn event.
/// </summary>
public enum CollectCrystal
{
    Iap,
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
