/// <summary>
/// Gold rewards by campaign level.
/// </summary>
public class EndGameGoldManager
{
    /// <summary>
    /// 1,000 plus 100 a level, times the difficulty (0 is the first), divided by richX: a level
    /// already passed is played with richX 10 and pays a tenth.
    /// </summary>
    public int LevelToGoldReward(int level, int difficult, int richX)
    {
        return (1000 + 100 * level) * (difficult + 1) / richX;
    }
}
