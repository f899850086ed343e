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

    public static BossWorldInfo bossWorld = new BossWorldInfo();
    public static System.Collections.Generic.Dictionary<int, UnityEngine.Vector3> listSwappEne = new System.Collections.Generic.Dictionary<int, UnityEngine.Vector3>();
    public const string SOUND_BOMB = "Bomb";
    public const string SOUND_TELEPORT = "Teleport";
    public const string SOUND_ENEMY_DIE = "EnemyDie";
    public const string SOUND_DANGER = "Danger";

    /// <summary>
    /// The running event; its level and coins are saved under keys ending in its name.
    /// </summary>
    public static string nameEvent = "";

    /// <summary>
    /// The battle states under the name some scripts use; NONE is before any state is set.
    /// </summary>
    public static class GAMEPLAY
    {
        public const GameManager.State NONE = GameManager.State.None;
    }
}
