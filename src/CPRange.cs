/// <summary>
/// The combat-power range a PvP match is played in, counted from 1.
/// </summary>
public enum CPRange
{
    Range_1 = 1
}
