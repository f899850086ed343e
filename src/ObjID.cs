/// <summary>
/// The ships that carry an arena skill, numbered by their skill (23 for the bronze ship's).
/// </summary>
public enum ObjID
{
    BRONZE_SHIP = 23,
    SILVER_SHIP = 33,
    GOLD_SHIP = 43,
    PLATINUM_SHIP = 53,
    DIAMOND_SHIP = 63,
    IMMORTAL_SHIP = 73,
    LEGEND_SHIP = 83,
    MASTER_SHIP = 93,
    CHAMPION_SHIP = 103
}
