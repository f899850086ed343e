 
    /// <summary>
    /// One top-score entry: player id, name, clan id and score.
    /// </summary>
    public class TopClanBossRecord
    {
        public string userId { get; set; }
        public string name { get; set; }
        public int clanId { get; set; }
        public long score { get; set; }
    }
