/*
 * Five spend sources numbered 0 to 4, with campain as the default.
 */
namespace ZalnoTra
{
    public enum SpendSource
    {
        campain,
        use_booster,
        revive,
        endless,
        pvp
    }
}
