/// <summary>
/// The currency of an arena reward.
/// </summary>
public enum BonusType
{
    Gold,
    Crystal
}
