/*
 * Leave reply with no fields beyond those of its base response.
 */
using Clan;

public class LeavePvPSurvivalResponse : ClanBaseResponse
{
    public LeavePvPSurvivalResponse()
    {
    }


}
