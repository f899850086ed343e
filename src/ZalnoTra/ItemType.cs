/*
 * Three item kinds: Gun 0, Skin 1 and Booster 2.
 */
namespace ZalnoTra
{
    public enum ItemType
    {
        Gun,
        Skin,
        Booster
    }
}
