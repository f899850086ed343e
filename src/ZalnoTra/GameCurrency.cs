/*
 * Three currency slots, type_1 to type_3, numbered implicitly 0 to 2.
 */
namespace ZalnoTra
{
    public enum GameCurrency
    {
        type_1,
        type_2,
        type_3
    }
}
