/// <summary>
/// One row of the event leaderboard: a player's event coins and level.
/// </summary>
public class TopEventRecord
{
    public string userId { get; set; }
    public string name { get; set; }
    public int coin { get; set; }
    public int level { get; set; }
}
