/*
 * Five item kinds with explicit values 0 to 4, so POWER is the default.
 */
using UnityEngine;

public enum TypeItem
{
    POWER = 0,
    SUPER = 1,
    SHIELD = 2,
    HEART = 3,
    BOMB = 4
}
