using ZalnoTra;

/// <summary>
/// Picks what to offer before a campaign level: the first ship the player lacks whose level has
/// come (ship n from level 10 * (n - 1), five levels sooner per difficulty step), or cards.
/// </summary>
public class ShipRecommender : TSingleton<ShipRecommender>
{
    /// <summary>
    /// NoThing when a spare ship is already chosen for the start or every ship due is owned.
    /// </summary>
    public ShipType GetRecommendShipOnStart(int level, GameMode mode, int startShip)
    {
        if (startShip != 0)
            return ShipType.NoThing;
        for (int ship = 4; ship <= 10; ship++)
        {
            if (level >= 10 * (ship - 1) - 5 * (int)mode && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(ship), 0) == 0)
                return (ShipType)ship;
        }
        return ShipType.NoThing;
    }

    /// <summary>
    /// From level 20, a player without damage or power cards is offered them.
    /// </summary>
    public bool IsShouldRecommendCard(int level)
    {
        return level >= 20 && DecodeData.Get(GAMESTATE.CARD_DAMAGE, 0) == 0 && DecodeData.Get(GAMESTATE.CARD_POWER, 0) == 0;
    }
}
