/// <summary>
/// The combat-power ranges that PvP rooms and leagues are split by, counted from 1.
/// </summary>
public enum CPRange
{
    Range_1 = 1,
    Range_2,
    Range_3,
    Range_4,
    Range_5,
    Range_6
}
