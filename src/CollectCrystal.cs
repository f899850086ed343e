/// <summary>
/// Where crystals were won, for the analytics of crystals.
/// </summary>
public enum CollectCrystal
{
    Event
}
