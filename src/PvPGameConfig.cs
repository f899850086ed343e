/// <summary>
/// The PvP room a player asks for: players, bet, private room name (empty for any room), match
/// type and level, and the filters a room must match to be joined.
/// </summary>
public class PvPGameConfig
{
    public int maxPlayers;
    public int bet;
    public BetType betType;
    public string roomName;
    public PVPType pvpType;
    public int level;
    public int[] roomFilters = new int[0];

    public static PvPGameConfig CreateGameConfig(int maxPlayers, int bet, BetType betType, string roomName, PVPType pvpType, int level)
    {
        return new PvPGameConfig { maxPlayers = maxPlayers, bet = bet, betType = betType, roomName = roomName, pvpType = pvpType, level = level };
    }
}
