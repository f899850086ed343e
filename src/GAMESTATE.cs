/// <summary>
/// Saved-value keys and game-wide state. Each encoded key is its old plain key plus two
/// characters, which DecodeData's plain mode drops.
/// </summary>
public class GAMESTATE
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

    public static string user_id, name;

    public static int clanId;

    public static Clan.MemberType memberType = Clan.MemberType.NOT_JOIN;

    public static ClanBossInfo clanBoss = new ClanBossInfo();

    public static int freeTurn;

    public static long mScore;

    public static BraroTo.Message.Impl.WorldBoss.ReadWorldBossConfigResponse bossWorld = new BraroTo.Message.Impl.WorldBoss.ReadWorldBossConfigResponse();

    public static bool isBossWorld, isMaxTurnInBossWorld;

    /// <summary>
    /// Minutes to wait before the next world boss turn.
    /// </summary>
    public static int timeWaitForOneTurn = 30;
}
