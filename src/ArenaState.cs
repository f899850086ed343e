/// <summary>
/// Where the player stands in the arena: not signed up, playing, or finished with a win or a loss.
/// </summary>
public enum ArenaState
{
    NoSign,
    InProgess,
    WinFinish,
    LoseFinish
}
