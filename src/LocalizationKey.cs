/// <summary>
/// Keys of the language table's texts.
/// </summary>
public static class LocalizationKey
{
    public const string msg_video_invalid = "msg_video_invalid";
    public const string msg_check_internet = "msg_check_internet";
    public const string msg_pass_x_lv_campaign_first = "msg_pass_x_lv_campaign_first";
    public const string text_noti_play_pvp1_first = "text_noti_play_pvp1_first";
}
