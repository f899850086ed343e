/// <summary>
/// The PvP room's messages between the players.
/// </summary>
public class PvPGameFlowHandler : TSingleton<PvPGameFlowHandler>
{
    /// <summary>
    /// Sends the event to the other players of the room; no room is joined in this build.
    /// </summary>
    public void FireGameEvent(PvPSyncDataCode code, object data)
    {
    }
}
