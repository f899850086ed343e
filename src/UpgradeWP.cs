/// <summary>
/// Saved keys of the spaceships: the old plain key and the encoded one.
/// </summary>
public static class UpgradeWP
{
    public static string GetSpaceShipPrefs(int ship)
    {
        return "SpaceShip" + ship;
    }

    public static string GetSpaceShipPrefsNew(int ship)
    {
        return "SpaceShipDD" + ship;
    }
}
