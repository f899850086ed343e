namespace ObriVan
{
    /// <summary>
    /// A player's damage on a world boss: in the turn just played and in all turns so far.
    /// </summary>
    public class WorldBossUser
    {
        public WorldBossUser()
        {
        }

        public WorldBossUser(string id, string name, string bossId, long damage, long totalDamage)
        {
            this.id = id;
            this.name = name;
            this.bossId = bossId;
            this.damage = damage;
            this.totalDamage = totalDamage;
        }

        public string id { get; set; }
        public string name { get; set; }
        public string bossId { get; set; }
        public long damage { get; set; }
        public long totalDamage { get; set; }
    }
}
