/*
 * Three progress levels from coarse to fine: World 0, Chapter 1 and Level 2.
 */
namespace ZalnoTra
{
    public enum ModeProgress
    {
        World,
        Chapter,
        Level
    }
}
