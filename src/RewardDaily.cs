/*
 * Sixteen reward kinds numbered 0 to 15; the numbers in names do not match the values, so SPACE5
 * is 6.
 */
using UnityEngine;

public enum RewardDaily
{
    GOLD,
    BULLET,
    POWER,
    CRYSTAL,
    SPACE4,
    SHIELD,
    SPACE5,
    BOMB,
    LIFE,
    SPACE6,
    SPACE7,
    SPACE8,
    SPACE9,
    SPACE10,
    NORMAL_CHEST,
    EPIC_CHEST
}
