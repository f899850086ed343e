using Clan;

/// <summary>
/// A clan boss call (config, join, damage, top list, start hour) from a member of a clan.
/// </summary>
public class ClanBossRequest : ClanBaseRequest
{
    public ClanBossRequest(ClanRequestType type) : base(type)
    {
        id = GAMESTATE.user_id;
        name = GAMESTATE.name;
        clanId = GAMESTATE.clanId;
    }

    public string id { get; set; }
    public string name { get; set; }
    public int clanId { get; set; }
    public string bossId { get; set; }
    public long[] damage { get; set; }
    public int hour { get; set; }
}
