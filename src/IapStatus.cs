/// <summary>
/// What a store purchase is for; it decides what the purchase grants.
/// </summary>
public enum IapStatus
{
    BuyItem,
    BestSale,
    Subscription,
    PVPSale,
    Card,
    Event
}
