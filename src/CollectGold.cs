/// <summary>
/// Where gold comes from.
/// </summary>
public enum CollectGold
{
    Campaign,
    WeekyQuest,
    WeekyQuestX2,
    NotEnoughGold,
    DroneMission,
    SpecialMode,
    WatchVideoBonus,
    WatchVideoX2
}
