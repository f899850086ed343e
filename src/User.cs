/// <summary>
/// A player's profile as the profile popup shows it: endless is the endless score, combat the
/// combat power, limit the power limit; the lists pack one decimal digit per ship, drone or card.
/// </summary>
public class User
{
    public string name;
    public string id;
    public int endless, level, stars, combat, limit, power, mainShip;
    public int pvpPoint;
    public long listSpaceShip;
    public int listMiniShip;
    public long listCard;
    public int vip;
    public string clanName;
    public int clanAvatar;
    public bool clanAvatarVip;
    public int winRate;
}
