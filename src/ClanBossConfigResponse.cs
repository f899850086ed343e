using Clan;

/// <summary>
/// The clan's boss and the member's own part: free turns left and damage so far.
/// </summary>
public class ClanBossConfigResponse : ClanBaseResponse
{
    public ClanBossInfo boss { get; set; }
    public int freeTurn { get; set; }
    public long score { get; set; }
}
