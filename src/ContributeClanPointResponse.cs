/*
 * Empty reply to a clan point contribution; only ClanBaseResponse fields come back.
 */
using Clan;

public class ContributeClanPointResponse : ClanBaseResponse
{
}
