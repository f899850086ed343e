using System.Collections.Generic;
using BraroTo.Message;

/// <summary>
/// The endless leaderboard, best first.
/// </summary>
public class ReadTopEndlessResponse : BaseResponse
{
    public List<UserEndless> top { get; set; }
}
