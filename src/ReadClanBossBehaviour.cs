/*
 * Asks for the clan boss config through the shared clan Send helper, handing it both callbacks
 * unchanged.
 */
using System;
using Clan;

public class ReadClanBossBehaviour : ClanCallBehaviour<ClanBossRequest, ClanBossConfigResponse>
{
    public void Request(Action<ClanBossConfigResponse> callback, Action<string> callbackErr)
    {
        Send(new ClanBossRequest(ClanRequestType.READ_CLAN_BOSS_CONFIG), callback, callbackErr);
    }
}
