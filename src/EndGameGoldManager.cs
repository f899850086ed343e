/// <summary>
/// Gold won by finishing a level; richX multiplies it (10 once the level is passed at that
/// difficulty, 1 before).
/// </summary>
public class EndGameGoldManager
{
    /// <summary>
    /// 10 + 2 per level, half as much again per difficulty step, times richX.
    /// </summary>
    public int LevelToGoldReward(int level, int difficult, int richX)
    {
        return (10 + 2 * level) * (2 + difficult) / 2 * richX;
    }

    /// <summary>
    /// The level's reward with 5% more per VIP tier.
    /// </summary>
    public int TotalCampainGoldReward(int level, int difficult, int richX, int vip)
    {
        return LevelToGoldReward(level, difficult, richX) * (100 + 5 * vip) / 100;
    }
}
