/*
 * Sends the top clan boss query and unwraps the reply, so the callback receives only its top list.
 */
using System;
using System.Collections.Generic;
using Clan;

public class ReadTopClanBossBehaviour : ClanCallBehaviour<ClanBossRequest, ReadTopClanBossResponse>
{
    public void Request(Action<List<TopClanBossRecord>> callback, Action<string> callbackErr)
    {
        Send(new ClanBossRequest(ClanRequestType.READ_TOP_CLAN_BOSS), r => callback(r.top), callbackErr);
    }
}
