namespace BraroTo.Data
{
    /// <summary>
    /// One PvP match of a user as the server keeps it; no caller here reads its content.
    /// </summary>
    public class PvPUserHistory
    {
    }
}
