/*
 * Three crystal collection sources: Iap at 0, BossMode at 1 and Achievement at 2.
 */
using UnityEngine;

public enum StatusCollectCrystal
{
    Iap,
    BossMode,
    Achievement
}
