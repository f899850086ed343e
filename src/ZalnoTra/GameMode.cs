/*
 * Eleven modes numbered 0 to 10; the first five match EarnSource in both name and value.
 */
namespace ZalnoTra
{
    public enum GameMode
    {
        campain_easy,
        campain_hard,
        campain_crazy,
        endless,
        tournament,
        pvp_2,
        pvp_4,
        pvp_team,
        boss_easy,
        boss_hard,
        boss_crazy
    }
}
