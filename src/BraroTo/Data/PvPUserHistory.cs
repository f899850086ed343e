using System.Collections.Generic;

namespace BraroTo.Data
{
    /// <summary>
    /// One PvP match of a player as the server keeps it: the player, the opponents (same order in each
    /// op list), the ids of the match's winners, the bet and when it was played (ms since 1970, UTC).
    /// </summary>
    public class PvPUserHistory
    {
        public PVPType pvpType { set; get; }
        public bool win { set; get; }
        public string id { set; get; }
        public string name { set; get; }
        public int cp { set; get; }
        public string countryCode { set; get; }
        public int bestSpaceShip { set; get; }
        public List<string> opIds { set; get; }
        public List<string> opNames { set; get; }
        public List<int> opCp { set; get; }
        public List<string> opCountryCode { set; get; }
        public List<int> opBestSpaceShip { set; get; }
        public List<string> winIds { set; get; }
        public BetType betType { set; get; }
        public int bet { set; get; }
        public long timestamp { set; get; }
    }
}
