/// <summary>
/// Keys of the language table's texts.
/// </summary>
public static class LocalizationKey
{
    public const string msg_video_invalid = "msg_video_invalid";
    public const string msg_go = "msg_go";
    public const string btn_claim = "btn_claim";
    public const string btn_done = "btn_done";
}
