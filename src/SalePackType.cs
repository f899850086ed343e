/*
 * Twenty-nine pack kinds numbered implicitly 0 to 28 with GunPack first; inserting a member shifts
 * every later value, so GoldPack2 is currently 28.
 */
using UnityEngine;

public enum SalePackType {
    GunPack,
    SupplyPack,
    UltraPack,
    OfferPack,
    DroneTicket,
    FlowShip,
    LaserShip,
    ArrangeShip,
    ThroughShip,
    LegendaryPack,
    X2InappGold,
    KingPack,
    X2InappCrystal,
    PirateKing,
    SuperShip,
    MillionairePack,
    Terminator,
    GoldCardPack,
    CardBronzeDamage,
    CardSilverDamage,
    CardGoldDamage,
    CardBronzePower,
    CardSilverPower,
    CardGoldPower,
    CardBronzeSuper,
    CardSilverSuper,
    CardGoldSuper,
    GoldPack1,
    GoldPack2
}
