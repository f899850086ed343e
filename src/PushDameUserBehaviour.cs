using System;
using BraroTo.Message;
using BraroTo.Message.Impl.WorldBoss;
using ObriVan;

/// <summary>
/// Sends a player's world boss damage; the callback tells whether the server took it.
/// </summary>
public class PushDameUserBehaviour : RequestBehaviour<DamageWorldBossRequest, BaseResponse>
{
    Action<bool> callback;

    public void RequestDataBoss(WorldBossUser user, Action<bool> callback)
    {
        this.callback = callback;
        PostRequest(new DamageWorldBossRequest { user = user });
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callback(false);
    }

    public override void Process(BaseResponse data)
    {
        callback(data != null && data.status == 0);
    }
}
