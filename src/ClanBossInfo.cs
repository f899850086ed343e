

/// <summary>
/// Data for a clan's boss: ids, boss type, begin and end timestamps, and starting and current HP
/// arrays.
/// </summary>
public class ClanBossInfo
{
    public string bossId { get; set; }
    public int clanId { get; set; }
    public long beginTime { get; set; }
    public long endTime { get; set; }
    public int bossType { get; set; }
    public long[] startHp { get; set; }
    public long[] currHp { get; set; }
}
