/// <summary>
/// The ids of the rewards the reward screen shows.
/// </summary>
public enum ItemType
{
    Gold = 1,
    Crystal = 2,
    TicketShip = 34
}
