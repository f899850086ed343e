/// <summary>
/// The analytics calls; each request names its own in the type field.
/// </summary>
public enum ARRequestType
{
    FIRST_OPEN,
    SESSION_START,
    USER_ACTIVITY,
    USER_ENGAGEMENT,
    USER_RETENTION
}
