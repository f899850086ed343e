/*
 * Six quest categories with explicit values 1 to 6; the default 0 has no name.
 */
using UnityEngine;

public enum TypeDailyQuest
{
    CAMPAIN = 1,
    BOSS = 2,
    ENDLESS = 3,
    PVP = 4,
    OTHER = 5,
    SOCIAL = 6
}
