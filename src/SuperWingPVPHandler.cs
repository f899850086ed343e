/// <summary>
/// Tells the PvP room when the player's super wing starts.
/// </summary>
public class SuperWingPVPHandler : SingletonGame<SuperWingPVPHandler>
{
    /// <summary>
    /// Sent only in a PvP battle, through the room's messages.
    /// </summary>
    public void SendPVPSuperWingEvent()
    {
    }
}
