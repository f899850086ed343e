/// <summary>
/// Keys of the language table's texts.
/// </summary>
public static class LocalizationKey
{
    public const string msg_video_invalid = "msg_video_invalid";
    public const string msg_check_internet = "msg_check_internet";
    public const string msg_payment_fail = "msg_payment_fail";
    public const string txt_do_you_buy_item = "txt_do_you_buy_item";
    public const string btn_done = "btn_done";
    public const string msg_pass_x_lv_campaign_first = "msg_pass_x_lv_campaign_first";
    public const string msg_your_name_must_enter_first = "msg_your_name_must_enter_first";
    public const string msg_name_have_at_least_4 = "msg_name_have_at_least_4";
}
