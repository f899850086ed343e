/// <summary>
/// The game modes reported to analytics when a play starts.
/// </summary>
public enum ModePlay
{
    PvPArena
}
