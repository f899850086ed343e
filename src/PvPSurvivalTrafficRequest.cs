/*
 * Payload carrying the player id and the locally stored survival point total.
 */
using BraroTo.Message;

public class PvPSurvivalTrafficRequest : BaseRequest
{
    public PvPSurvivalTrafficRequest() : base(AbiRequestType.PVP_SURVIVAL_TRAFFIC)
    {
    }

    public string id { get; set; }
    public int point { get; set; }
}
