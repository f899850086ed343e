using UnityEngine;

/// <summary>
/// The values are explicit and unbroken from 1 to 56, so the default value 0 names no reward. New
/// entries need new, unused numbers.
/// </summary>
public enum TypeRewardAll
{
    GOLD = 1, // update gold
    CRYSTAL = 2, // update crystal
    ITEM_POWER = 3, // update item 
    ITEM_SUPER = 4, // update item
    ITEM_SHIELD = 5, // update item
    ITEM_LIFE = 6, // update item
    ITEM_MISSILE = 7,// update item
    NUM_SPACE2 = 8, // update num ship
    NUM_SPACE3 = 9, // update num ship
    NUM_SPACE4 = 10, // update num ship
    NUM_SPACE5 = 11, // update num ship
    NUM_SPACE6 = 12, // update num ship
    NUM_SPACE7 = 13, // update num ship
    NUM_SPACE8 = 14, // update num ship
    NUM_SPACE9 = 15, // update num ship
    NUM_SPACE10 = 16, // update num ship
    UNLOCK_SPACE4 = 17, // update spaceship
    UNLOCK_SPACE5 = 18, // update spaceship
    UNLOCK_SPACE6 = 19, // update spaceship
    UNLOCK_SPACE7 = 20, // update spaceship
    UNLOCK_SPACE8 = 21, // update spaceship
    UNLOCK_SPACE9 = 22, // update spaceship
    PIECE = 23, // update piece,
    NORMAL_CHEST = 24, // update chest
    EPIC_CHEST = 25, // update chest
    COIN_EVENT = 26, // update coin event
    CARD_DAMAGE = 27,
    CARD_POWER = 28,
    CARD_SHIELD = 29,
    CARD_SLOW_BULLET = 30,
    CARD_TIME_SUPER_4 = 31,
    CARD_POWER_4 = 32,
    ITEM_BOMB = 33,
    TICKET_MINISHIP = 34,
    CARD_QUEST_DROP = 35,
    CARD_DRONE_TIME = 36,
    SUPER_WING_3 = 37,
    /// <summary>
    /// The odd spacing in this run of lines does not affect the values; each one is still explicit.
    /// </summary>
    CARD_POWER_GOLD =38,
    CARD_DAMAGE_GOLD = 39,
    CARD_SUPERTIME_GOLD = 40,
    CARD_BULLET_SLOW_SILVER =41,
    CARD_DAMAGE_PLATINUM = 42,
    CLAN_GOLD = 43,
    CARD_BOMB_DAMAGE_SILVER = 44,
    CARD_SLOW_ENEMY_SILVER = 45,
    CARD_POWER_PLATINUM = 46,
    ITEM_BOMB_THUNDER = 47,
    SKIN_SHIP_23 = 48,
    SKIN_SHIP_33= 49,
    SKIN_SHIP_73 = 50,
    SUPER_WING_6 = 51,
    CARD_BRONZE_ENEMY_SLOW = 52,
    CARD_SILVER_DRONE_TIME = 53,
    CARD_GOLD_SHIELD = 54,
    ITEM_SHIELD_ICE= 55,
    ITEM_SHIELD_FIRE = 56
}
