/// <summary>
/// A player's profile as the profile popup shows it: n name, k id, b endless score, c level, d
/// stars, e combat power, f power limit, g power, h main ship; the lists pack one decimal digit per
/// ship, drone or card.
/// </summary>
public class User
{
    public string n;
    public string k;
    public int b, c, d, e, f, g, h;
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
