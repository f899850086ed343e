/*
 * Request kinds with explicit integer values, mostly 1 to 85 but with gaps and outliers at 220,
 * 4000 and 4001, so declaration order does not follow numeric order and reordering lines changes
 * no value.
 */
namespace BraroTo.Message
{
    public enum AbiRequestType
    {
        PING = 1,
        UPDATE_PVP_LEADERBOARD = 2,
        QUERY_PVP_LEADERBOARD = 3,
        UPDATE_LEADERBOARD = 4,
        QUERY_LEADERBOARD = 5,
        /// <summary>
        /// Placed out of numeric order, but its value 50 is explicit, so moving the line leaves it
        /// unchanged.
        /// </summary>
        QUERY_LEADERBOARD_FRIEND = 50,
        SAVE_GAME = 6,
        LOAD_GAME = 7,
        READ_TOURNAMENT_CONFIG = 8,
        PLAY_TOURNAMENT = 9,
        UPDATE_TOP_TOURNAMENT = 10,
        READ_TOURNAMENT_DETAIL = 11,
        UPDATE_TOP_ALL_TOURNAMENT = 12,
        READ_TOP_ALL_TOURNAMENT = 13,
        READ_WORLD_BOSS_CONFIG = 14,
        JOIN_WORLD_BOSS = 15,
        DAMAGE_WORLD_BOSS = 16,
        READ_TOP_WORLD_BOSS = 17,
        GET_USER_SCORE = 18,
        GET_EVENT_INFO = 19,
        PUSH_EVENT = 20,
        GET_TOP_EVENT = 21,
        GET_AWARD_EVENT = 22,
        /// <summary>
        /// 220 sits beside GET_AWARD_EVENT at 22 and differs only by a trailing digit, so the two
        /// are easy to confuse when typed as numbers.
        /// </summary>
        CLAIM_AWARD_EVENT = 220,
        PVP_BALANCE_TRAFFIC = 23,
        GET_LIVEOPS = 24,
        GET_RENT = 25,
        GET_MESSAGE = 26,
        GET_TUTORIAL = 27,
        GET_GIFTCODE_AWARD = 28,
        /// <summary>
        /// 67 and 68 jump ahead of the 29 below; a number repeated on another member would make the
        /// two names aliases of one value.
        /// </summary>
        GET_DATA_BEST_SALE = 67,
        GET_CONTROL_FIREBASE = 68,
        READ_TOP_ENDLESS = 29,
        MARK_USER_HACK = 55,
        INSERT_CHECK_IN_APP_PURCHASE = 57,
        PVP_ARENA_MATCHING = 58,
        PUSH_PVP_ARENA = 65,
        READ_TOP_PVP_ARENA = 66,
        STORE_PVP_HISTORY = 69,
        VALIDATE_PVP_PRIVILEGE = 70,
        STORE_PVP_USER_HISTORY = 71,
        READ_PVP_USER_HISTORY = 72,
        READ_PVP_RANDOM_INFO = 73,
        PVP_RANDOM_TRAFFIC = 74,
        CHECK_VERSION = 75,
        VALIDATE_IN_APP_PURCHASE_GOOGLE = 76,
        VALIDATE_IN_APP_PURCHASE_APPLE = 77,
        USER_PRESS_IAP_GOOGLE = 78,
        USER_PRESS_IAP_APPLE = 79,
        SAVE_GAME_VERSIONED = 80,
        SAVE_GAME_VERSIONED_BATCH = 81,
        LOAD_GAME_VERSIONED = 82,
        LINK_DEVICE_TO_SOCIAL = 83,
        READ_PVP_USER_SCORE = 84,
        CLAIM_PVP_REWARD = 85,
        /// <summary>
        /// Survival requests use 4000 and 4001, far above the rest, which still fit the default int
        /// underlying type.
        /// </summary>
        PVP_SURVIVAL_TRAFFIC = 4000,
        READ_PVP_SURVIVAL_INFO = 4001
    }
}
