/// <summary>
/// Keys of the language table's texts.
/// </summary>
public static class LocalizationKey
{
    /// <summary>
    /// Each value repeats its constant's name, so it must match an item key in the chosen
    /// language's LocalizationData table exactly, case included, because the table is a plain
    /// string dictionary.
    /// </summary>
    public const string msg_video_invalid = "msg_video_invalid";
    public const string msg_check_internet = "msg_check_internet";
    public const string msg_payment_fail = "msg_payment_fail";
    /// <summary>
    /// GetLocalizedValue returns an empty string for a key the table lacks, so a misspelt or
    /// missing key shows blank text instead of raising an error.
    /// </summary>
    public const string msg_need_x_vip_point_for_vip = "msg_need_x_vip_point_for_vip";
    public const string msg_get_gold_in_game = "msg_get_gold_in_game";
    public const string msg_require = "msg_require";
    public const string popup_require = "popup_require";
    public const string msg_not_enough_gold = "msg_not_enough_gold";
    public const string msg_not_enough_crystal = "msg_not_enough_crystal";
    public const string txt_not_enough_drone_ticket_unlock = "txt_not_enough_drone_ticket_unlock";
    public const string txt_not_enough_legend_piece_upgrade = "txt_not_enough_legend_piece_upgrade";
    public const string txt_do_you_buy_item = "txt_do_you_buy_item";
    public const string txt_next_pvp_match = "txt_next_pvp_match";
    public const string btn_done = "btn_done";
    /// <summary>
    /// A text may hold "{0}" or "{1}", which GetLocalizedValue fills from its replace values; a
    /// null replace value leaves that marker in the returned text.
    /// </summary>
    public const string msg_pass_x_lv_campaign_first = "msg_pass_x_lv_campaign_first";
    public const string msg_your_name_must_enter_first = "msg_your_name_must_enter_first";
    public const string msg_name_have_at_least_4 = "msg_name_have_at_least_4";

    public const string text_noti_play_pvp1_first = "text_noti_play_pvp1_first";

    public const string msg_go = "msg_go";
    public const string btn_claim = "btn_claim";

    public const string btn_hard = "btn_hard";
    public const string btn_medium = "btn_medium";
    public const string msg_not_enough_star = "msg_not_enough_star";
    public const string msg_pass_hard_mode_first = "msg_pass_hard_mode_first";
    public const string popup_victory = "popup_victory";
    public const string title_crazy_mode = "title_crazy_mode";
    /// <summary>
    /// A key resolves in the language saved in PlayerPrefs; setting LocalizationManager.language
    /// reloads the table and raises OnLanguageSettingChangeEvent, and text fetched earlier keeps
    /// the old language until it is fetched again.
    /// </summary>
    public const string title_level_with_value = "title_level_with_value";
    public const string txt_collect_weeky = "txt_collect_weeky";
    public const string txt_defeated = "txt_defeated";
    public const string txt_mission = "txt_mission";
    public const string txt_must_have_ship = "txt_must_have_ship";
    public const string txt_require_unlock = "txt_require_unlock";
    public const string txt_saveme_boss_campaign = "txt_saveme_boss_campaign";
}
