/*
 * Eight earning sources numbered 0 to 7, with campain_easy as the default value.
 */
namespace ZalnoTra
{
    public enum EarnSource
    {
        campain_easy,
        campain_hard,
        campain_crazy,
        endless,
        tournament,
        watch_video_shop,
        double_currency,
        spin
    }
}
