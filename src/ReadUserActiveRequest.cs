/*
 * A request with no fields of its own, only its clan request type.
 */
using Clan;

public class ReadUserActiveRequest : ClanBaseRequest
{
    public ReadUserActiveRequest() : base(ClanRequestType.READ_CLAN_BOSS_USER_ACTIVE)
    {
    }
}
