/*
 * Two gift code kinds, ONE_TIME at 0 as the default value and MULTI_TIME at 1.
 */
namespace BraroTo.Data
{
    public enum GiftcodeType
    {
        ONE_TIME,
        MULTI_TIME
    }
}
