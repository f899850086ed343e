using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved-value keys and game-wide state. Each encoded key is its old plain key plus two
/// characters, which DecodeData's plain mode drops.
/// </summary>
public class GAMESTATE : MonoBehaviour
{
    public static bool isUseDataDecode;
    public static bool isPvP;

    public const string GOLD = "GoldDD";
    public const string CRYSTAl = "TotalCrystalDD";
    public const string PASS_CAMPAIGN = "PassCampaignDD";
    public const string VIP_POINT = "PointVipDD";
    public const string VIP = "VipDD";
    public const string MINI_SHIP = "MiniShipDD";
    public const string POWER_MINI_SHIP = "PowerMiniShipDD";
    public const string CARD_SUPER_TIME = "CardTimeSuperDD";
    public const string CARD_DAMAGE = "CardDamageDD";
    public const string CARD_POWER = "CardPowerDD";
    public const string CARD_SLOW_BULLET = "CardSnowBulletDD";
    public const string CARD_SLOW_ENEMY = "CardSnowEnemyDD";
    public const string CARD_SHEILD_TIME = "CardSheildTimeDD";
    public const string CARD_BOMB_DAME = "CardBombDamageDD";
    public const string CARD_DRONE_TIME = "CardDroneTimeDD";
    public const string CARD_QUEST_DROP = "CardQuestDropDD";
    public const string CARD_LUCKY_SHIP = "CardLuckyShipDD";
    public const string SKIN = "SkinDD";
    public const string LIMIT_POWER = "LimitPowerDD";
    public const string POWER_UP_SHIP = "PowerUpShipDD";
    public const string PVP_POINT = "RankPointDD";
    public const string LEVEL_BOSS = "LevelBossSeeDD";
    public const string LEVEL = "LevelDD";
    public const string STATE_GUN10_ENDLESS = "StateGun10Endless";
    public const string SOUND_EXPLOSE1 = "Explose1";
    public const string SOUND_CLICK = "Click";
    public const string SOUND_DAILY_START = "DailyStart";
    public const string SOUND_DAILYTASK_START = "DailyTaskStart";
    public const string SOUND_CLICK_GETCOINDAILY = "ClickGetCoinDaily";

    public const string ITEM_SHIELD_ICE = "ItemShieldIceDD";
    public const string ITEM_SHIELD_FIRE = "ItemShieldFireDD";

    public static string name;
    public static string user_id;
    public static string rankGlobal = "--";
    public static string rankCountry = "--";

    /// <summary>
    /// The running event: its name keys the saved event coins and level; rank and CheckClamGive
    /// (0 no gift, 1 gift waiting, 2 claimed) come from the award check when it ends.
    /// </summary>
    public static string nameEvent = "";
    public static bool GetEvent;
    public static int rank;
    public static int CheckClamGive;
    public static GetAwardEventResponse awardevent;
    public static List<TopEventRecord> EV = new List<TopEventRecord>();
    public static List<UserEndless> ENDLESS = new List<UserEndless>();

    public Sprite[] avatarClan = new Sprite[0];
    public Sprite[] avatarClanVip = new Sprite[0];

    public Sprite GetAvatarClan(int avatar, bool vip)
    {
        Sprite[] avatars = vip ? avatarClanVip : avatarClan;
        return avatar >= 0 && avatar < avatars.Length ? avatars[avatar] : null;
    }

    public static int clanId;

    public static Clan.MemberType memberType = Clan.MemberType.NOT_JOIN;

    public static ClanBossInfo clanBoss = new ClanBossInfo();

    public static int freeTurn;

    public static long mScore;

    public static bool isBossWorld, isMaxTurnInBossWorld;

    /// <summary>
    /// Minutes to wait before the next world boss turn.
    /// </summary>
    public static int timeWaitForOneTurn = 30;
    public const string MUSIC_ARENA = "Arena";
    public const string CLAIM_STAGE_PVP_REWARD = "ClaimStagePvPRewardDD";

    public static BossWorldInfo bossWorld = new BossWorldInfo();
    public static System.Collections.Generic.Dictionary<int, UnityEngine.Vector3> listSwappEne = new System.Collections.Generic.Dictionary<int, UnityEngine.Vector3>();
    public const string SOUND_BOMB = "Bomb";
    public const string SOUND_TELEPORT = "Teleport";
    public const string SOUND_ENEMY_DIE = "EnemyDie";
    public const string SOUND_DANGER = "Danger";

    /// <summary>
    /// The battle states under the name some scripts use; NONE is before any state is set.
    /// </summary>
    public static class GAMEPLAY
    {
        public const GameManager.State NONE = GameManager.State.None;
    }

    /// <summary>
    /// Daily quest row state per row number 1 to 6: 0 go, 1 claim, 2 done.
    /// </summary>
    public const string PREF_CLAIM_ITEM_QUEST = "ClaimItemQuest";
    /// <summary>
    /// Daily milestone reward claimed (1) per step 1, 3 and 5.
    /// </summary>
    public const string PREF_CLAIM_DAILY_QUEST = "ClaimDailyQuest";

    public static bool scrollLevelFirstTime;
    public static int lastLoseLevel, recordlevelPlay;

    public const string ITEM_BOMB_THUNDER = "ItemBombThunderDD";
    public const string MUSIC_VICTORY2 = "Victory2";
    public const string MUSIC_DEFEAT = "Defeat";
}
