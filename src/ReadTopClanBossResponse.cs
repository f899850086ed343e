using System.Collections.Generic;
using Clan;

/// <summary>
/// The clan's members by damage on the boss, highest first.
/// </summary>
public class ReadTopClanBossResponse : ClanBaseResponse
{
    public List<TopClanBossRecord> top { get; set; }
}
