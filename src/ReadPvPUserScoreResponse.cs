/*
 * Score reply: the user's own entry, which UIPVPReward allows to be null, season flags,
 * millisecond countdowns, the reward table, and the number of season rewards already claimed.
 */
using BraroTo.Data;
using BraroTo.Message;
using System.Collections.Generic;
using UnityEngine;

public class ReadPvPUserScoreResponse : BaseResponse
{
    public PvPUserScore mine { set; get; }
    public bool enable { set; get; }
    public bool ontime { set; get; }
    public long tillEndMs { set; get; }
    public long tillNextMs { set; get; }
    public List<PvPRewardSeasonal> rewardCfg { set; get; }
    public int claimed { set; get; }
}
