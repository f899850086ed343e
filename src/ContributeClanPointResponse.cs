using Clan;

/// <summary>
/// point is the member's contributed total.
/// </summary>
public class ContributeClanPointResponse : ClanBaseResponse
{
    public int point { get; set; }
}
