/*
 * Two outcomes: win at 0, which is the default, and lose at 1.
 */
namespace ZalnoTra
{
    public enum EndGameState
    {
        win,
        lose
    }
}
