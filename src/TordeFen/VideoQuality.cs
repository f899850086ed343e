/*
 * Five quality levels, with mediumQuality at 0, then Hd720 through Hd2160 in ascending order.
 */
namespace TordeFen
{
    public enum VideoQuality
    {
        mediumQuality,
        Hd720,
        Hd1080,
        Hd1440,
        Hd2160
    }
}
