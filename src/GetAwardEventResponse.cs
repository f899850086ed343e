using BraroTo.Message;

/// <summary>
/// The player's final event rank; status is a BraroTo.Data.EventStt (HAD_REWARDED once claimed,
/// REWARD_NOT_FOUND outside the rewarded ranks).
/// </summary>
public class GetAwardEventResponse : BaseResponse
{
    public int rank { get; set; }
}
