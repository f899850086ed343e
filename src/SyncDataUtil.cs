/// <summary>
/// Counts of the saved values that are synced and converted.
/// </summary>
public static class SyncDataUtil
{
    public const int MAX_LEVEL = 120;
    public const int MAX_DRONE = 8;
    public const int MAX_ACHIVEMENT = 11;
}
