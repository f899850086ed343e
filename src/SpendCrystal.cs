/*
 * Crystal spending categories numbered implicitly 0 to 23, with PvP first and NotEnoughGold last;
 * inserting a member renumbers every one after it.
 */
using UnityEngine;

public enum SpendCrystal
{
    PvP,
    BuyChest,
    Spin,
    BuyShip,
    SpaceSkin,
    Card,
    RentSpaceship,
    Tournament,
    LiveOps,
    Rent,
    Relife,
    UpdateSpaceShip,
    Endless,
    PvPArena,
    DonateClan,
    CreateClan,
    ChangeAvatar,
    PlayClanBoss,
    ExchangeGold,
    ExchangeItem,
    PvPClan,
    Cho,
    ClanMarket,
    NotEnoughGold,
}
