using BraroTo.Message;

/// <summary>
/// Claims the user's next season reward.
/// </summary>
public class ClaimPvPRewardRequest : BaseRequest
{
    public ClaimPvPRewardRequest() : base(AbiRequestType.CLAIM_PVP_REWARD)
    {
    }

    public string id { get; set; }
}
