namespace Clan
{
    /// <summary>
    /// Base for clan-server requests; every request carries its ClanRequestType.
    /// </summary>
    public class ClanBaseRequest
    {
        public ClanBaseRequest(ClanRequestType type)
        {
            this.type = type;
        }

        public ClanRequestType type { get; set; }
    }
}
