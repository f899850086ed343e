using Clan;

/// <summary>
/// Starts a fight on the clan boss; the server spends a free turn if one is left.
/// </summary>
public class JoinClanBossBehaviour : ClanCallBehaviour<ClanBossRequest, ClanBossConfigResponse>
{
    public void Request()
    {
        Send(new ClanBossRequest(ClanRequestType.JOIN_CLAN_BOSS), r => GAMESTATE.freeTurn = r.freeTurn, null);
    }
}
