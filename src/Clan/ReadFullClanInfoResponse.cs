namespace Clan
{
    /// <summary>
    /// A clan's full record: its name, avatar, level and members.
    /// </summary>
    public class ReadFullClanInfoResponse : ClanBaseResponse
    {
        public string name { get; set; }
        public int avatar { get; set; }
        public bool avatarVip { get; set; }
        public int level { get; set; }
        public int members { get; set; }
    }
}
