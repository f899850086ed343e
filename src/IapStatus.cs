/// <summary>
/// Which part of the game a purchase was made from, for the purchase analytics.
/// </summary>
public enum IapStatus
{
    Event
}
