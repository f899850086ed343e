/// <summary>
/// The PvP room the player plays in: its combat-power range and the extra enemy hp, in percent,
/// that the room's wins add.
/// </summary>
public class RoomManager
{
    public static float impactHPOnWinPercentage;

    public static CPRange CalcCPRange()
    {
        return ItemManager.activeTourCP;
    }
}
