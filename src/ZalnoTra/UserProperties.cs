/*
 * Ten property keys numbered 0 to 9, running from campain_easy_level to pvp_point.
 */
namespace ZalnoTra
{
    public enum UserProperties
    {
        campain_easy_level,
        campain_hard_level,
        campain_crazy_level,
        endless_level,
        tournament_match,
        last_session_date,
        gold,
        crystal,
        vip,
        pvp_point
    }
}
