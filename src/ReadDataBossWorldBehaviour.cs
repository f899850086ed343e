/*
 * The callbacks are stored for each request; an error or a nonzero status goes to callbackErr, and
 * otherwise the reply is stored in GAMESTATE before the callback runs.
 */
using System;
using BraroTo.Message.Impl.WorldBoss;

/// <summary>
/// Reads the world boss into GAMESTATE.bossWorld; the callback tells whether it is still alive.
/// </summary>
public class ReadDataBossWorldBehaviour : RequestBehaviour<ReadWorldBossConfigRequest, BossWorldInfo>
{
    Action<bool> callback;
    Action<string> callbackErr;

    public void RequestDataBoss(Action<bool> callback, Action<string> callbackErr)
    {
        this.callback = callback;
        this.callbackErr = callbackErr;
        PostRequest(new ReadWorldBossConfigRequest());
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callbackErr(error);
    }

    public override void Process(BossWorldInfo data)
    {
        if (data == null || data.status != 0)
        {
            callbackErr("Error");
            return;
        }
        GAMESTATE.bossWorld = data;
        // Alive means currHp above zero, so a boss at exactly 0 HP reports false.
        callback(data.currHp > 0);
    }
}
