/*
 * Four boss reward kinds with explicit values 1 to 4; the default 0 has no name.
 */
using UnityEngine;

public enum TypeRewardBoss
{
    GOLD = 1,
    CRYSTAL = 2,
    NORMAL = 3,
    EPIC = 4
}
