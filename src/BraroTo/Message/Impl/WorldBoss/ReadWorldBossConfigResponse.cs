namespace BraroTo.Message.Impl.WorldBoss
{
    /// <summary>
    /// The world boss the server runs: bossType 1 counts damage on its boss controller, other types
    /// count it hit by hit.
    /// </summary>
    public class ReadWorldBossConfigResponse : BaseResponse
    {
        public string id { get; set; }
        public int bossType { get; set; }
        public long startHp { get; set; }
        public long currHp { get; set; }
    }
}
