/// <summary>
/// Keys of the language table's texts.
/// </summary>
public static class LocalizationKey
{
    public const string msg_video_invalid = "msg_video_invalid";
}
