using System.Collections.Generic;
using BraroTo.Message;

/// <summary>
/// The event leaderboard after the push, best first.
/// </summary>
public class PushEventResponse : BaseResponse
{
    public List<TopEventRecord> top { get; set; }
}
