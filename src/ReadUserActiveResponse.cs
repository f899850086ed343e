using System.Collections.Generic;
using Clan;

/// <summary>
/// The players active now, each with a score.
/// </summary>
public class ReadUserActiveResponse : ClanBaseResponse
{
    public List<TopClanBossRecord> users { get; set; }
}
