using System;
using Clan;

/// <summary>
/// Sets the hour the clan boss starts each day.
/// </summary>
public class ModifyClanBossBehaviour : ClanCallBehaviour<ClanBossRequest, ClanBaseResponse>
{
    public void Request(int hour, Action<bool> callback, Action<string> callbackErr)
    {
        ClanBossRequest request = new ClanBossRequest(ClanRequestType.MODIFY_CLAN_BOSS);
        request.hour = hour;
        Send(request, r => callback(true), callbackErr);
    }
}
