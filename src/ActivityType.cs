/// <summary>
/// Kind of activity a USER_ACTIVITY call reports. No caller names a kind yet, so the default 0 is
/// sent.
/// </summary>
public enum ActivityType
{
}
