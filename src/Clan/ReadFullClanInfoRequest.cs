namespace Clan
{
    /// <summary>
    /// Asks for a clan's full record, by clan id, or by a member's user id when clanId is 0.
    /// </summary>
    public class ReadFullClanInfoRequest : ClanBaseRequest
    {
        public ReadFullClanInfoRequest() : base(ClanRequestType.READ_FULL_CLAN_INFO)
        {
        }

        public string userId { get; set; }
        public int clanId { get; set; }
    }
}
