/*
 * Claim reply: whether the claim was accepted, and the claimed count that UIPVPReward uses.
 */
using BraroTo.Message;
using UnityEngine;

public class ClaimPvPRewardResponse : BaseResponse
{
    public bool accept { set; get; }
    public int claimed { set; get; }
}
