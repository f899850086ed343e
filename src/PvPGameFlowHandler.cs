using System;
using UnityEngine;

/// <summary>
/// The PvP room's messages between the players.
/// </summary>
public class PvPGameFlowHandler : TSingleton<PvPGameFlowHandler>
{
    PVPMode eventMode;

    /// <summary>
    /// The room asked for by the last quick play; the room service matches it with other players.
    /// </summary>
    public PvPGameConfig QuickPlayConfig { get; private set; }

    /// <summary>
    /// Sends the event to the other players of the room; no room is joined in this build.
    /// </summary>
    public void FireGameEvent(PvPSyncDataCode code, object data)
    {
    }

    public void SetPhotoEventCallback(PVPMode mode)
    {
        eventMode = mode;
    }

    /// <summary>
    /// Reports whether the room service can be reached: false when no network is.
    /// </summary>
    public void Connect(Action<bool> callback)
    {
        callback(Application.internetReachability != NetworkReachability.NotReachable);
    }

    public void QuickPlay(PvPGameConfig config)
    {
        QuickPlayConfig = config;
    }
}
