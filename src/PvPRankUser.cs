/// <summary>
/// One player's row in the PvP ranking.
/// </summary>
public class PvPRankUser
{
    public string id;
    public string nickname;
    public string userId;
    public int pvpPoint;
    public int stars;
    public PvPBadge badge;
}
