/*
 * Three video locations: spin 0, shop 1 and revive 2.
 */
namespace ZalnoTra
{
    public enum VideoIn
    {
        spin,
        shop,
        revive
    }
}
