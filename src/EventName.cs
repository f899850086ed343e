/// <summary>
/// Names of the events sent through EventManager.
/// </summary>
public static class EventName
{
    public const string JoinArena = "JoinArena";
}
