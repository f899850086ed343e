namespace BraroTo.Data
{
    /// <summary>
    /// One season reward of the server's configuration; no caller reads its content yet.
    /// </summary>
    public class PvPRewardSeasonal
    {
    }
}
