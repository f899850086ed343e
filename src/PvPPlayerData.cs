/// <summary>
/// A PvP player's state sent to the other players.
/// </summary>
public class PvPPlayerData
{
    public int life;
}
