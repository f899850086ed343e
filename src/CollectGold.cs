/// <summary>
/// Where gold was earned; sent with the earn event.
/// </summary>
public enum CollectGold
{
    Iap,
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
