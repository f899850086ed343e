using Clan;

/// <summary>
/// Sends the damage a fight did to the clan boss, one entry per part of its hp.
/// </summary>
public class DameClanBossBehaviour : ClanCallBehaviour<ClanBossRequest, ClanBaseResponse>
{
    public void Request(long[] damage)
    {
        ClanBossRequest request = new ClanBossRequest(ClanRequestType.DAMAGE_CLAN_BOSS);
        request.bossId = GAMESTATE.clanBoss.bossId;
        request.damage = damage;
        Send(request, null, null);
    }
}
