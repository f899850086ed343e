using BraroTo.Message;

/// <summary>
/// The current event: phase 0 none, 1 before it, 2 running, 3 ended with rewards; seconds is the
/// time left until the next phase.
/// </summary>
public class GetEventInfoResponse : BaseResponse
{
    public string nameEvent { get; set; }
    public int phase { get; set; }
    public int seconds { get; set; }
}
