namespace Clan
{
    /// <summary>
    /// Base for clan-server replies; status 0 is success.
    /// </summary>
    public class ClanBaseResponse
    {
        public int status { get; set; }
    }
}
