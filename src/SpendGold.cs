/*
 * Gold spending categories numbered 0 to 18; shared names differ in value from SpendCrystal, where
 * PvP is 0 rather than 1.
 */
using UnityEngine;

public enum SpendGold
{
    UpgradeSpaceship,
    PvP,
    Tournament,
    Spin,
    ItemInGame,
    Relife,
    Card,
    Ship,
    Subscription,
    BossWorld,
    UpgradeMiniShip,
    JoinClan,
    CreateClan,
    PvPArena,
    DonateClan,
    ChangeAvatar,
    PvPClan,
    Cho,
    ClanMarket
}
