/*
 * Six reward kinds numbered implicitly 0 to 5, with NORMAL_CHEST first and PERCENT_GOLD last.
 */
namespace BraroTo.Data
{
    public enum RewardType
    {
        NORMAL_CHEST,
        EPIC_CHEST,
        CRYSTAL,
        SCORE,
        GOLD,
        PERCENT_GOLD
    }
}
