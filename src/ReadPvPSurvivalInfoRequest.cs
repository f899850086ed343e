/*
 * Info request payload holding only the player id, tagged with its request type.
 */
using BraroTo.Message;

public class ReadPvPSurvivalInfoRequest : BaseRequest
{
    public ReadPvPSurvivalInfoRequest() : base(AbiRequestType.READ_PVP_SURVIVAL_INFO)
    {
    }

    public string id { get; set; }
}
