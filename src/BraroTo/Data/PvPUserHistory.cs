using System.Collections.Generic;
namespace BraroTo.Data
{
    /// <summary>
    /// One PvP match of a user as the server keeps it; no caller here reads its content.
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
