/// <summary>
/// Where gold was won, for the analytics of gold.
/// </summary>
public enum CollectGold
{
    Event
}
