/// <summary>
/// Where drone tickets come from.
/// </summary>
public enum CollectTicket
{
    Quest
}
