/// <summary>
/// Where crystals come from.
/// </summary>
public enum CollectCrystal
{
    Achievement,
    WeekyQuest,
    WeekyQuestX2,
    DroneMission,
    VideoReward
}
