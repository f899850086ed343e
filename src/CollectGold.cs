/// <summary>
/// Where gold the player receives comes from, for analytics.
/// </summary>
public enum CollectGold
{
    Campaign,
    DailyQuest,
    DailyQuestX2,
    DailyVideoReward,
    DroneMission,
    Event,
    NotEnoughGold,
    PVPReward,
    PvPArena,
    SpecialMode,
    Subscription,
    WatchVideoBonus,
    WatchVideoInShop,
    WatchVideoX2,
    WeekyQuest,
    WeekyQuestX2
}
