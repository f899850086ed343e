/*
 * Reward kinds numbered implicitly from 0, as the inline comments mark up to PIECE at 8; inserting
 * a member shifts every later value, so CARD_GOLD_SHIELD is currently 23.
 */
using UnityEngine;

public enum PvPRewardType
{
    GOLD,   //0
    CRYSTAL,    //1
    ITEM_SHIELD,
    ITEM_BOMB,
    ITEM_HEART,
    NORMAL_CHEST,   //5
    EPIC_CHEST,     //6
    TICKET,         //7
    PIECE,          //8
    SKIN_SHIP23,
    SKIN_SHIP33,
    SKIN_SHIP43,
    SKIN_SHIP53,
    SKIN_SHIP63,
    SKIN_SHIP73,
    SKIN_SHIP83,
    SKIN_SHIP93,
    SKIN_SHIP103,
    WING_PVP,
    ITEM_BULLET,
    ITEM_SUPER,
    CARD_BRONZE_SLOW_ENEMY,
    CARD_SILVER_DRONE_TIME,
    CARD_GOLD_SHIELD
}
