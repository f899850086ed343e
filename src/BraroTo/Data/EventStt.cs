/*
 * Explicit status values: OK is 0, two negatives, and 403 and 404 for reward outcomes.
 */
namespace BraroTo.Data
{
    public enum EventStt
    {
        HAD_REWARDED = 403,
        REWARD_NOT_FOUND = 404,
        OK = 0,
        DATA_INVALID = -1,
        TIME_OUT_OF_RANGE = -2
    }
}
