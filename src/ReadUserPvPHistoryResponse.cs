using System.Collections.Generic;
using BraroTo.Data;
using BraroTo.Message;

/// <summary>
/// A user's PvP matches.
/// </summary>
public class ReadUserPvPHistoryResponse : BaseResponse
{
    public List<PvPUserHistory> histories { get; set; }
}
