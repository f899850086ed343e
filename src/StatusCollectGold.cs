/*
 * Seven gold collection sources numbered 0 to 6, with Iap first and PvP last.
 */
using UnityEngine;

public enum StatusCollectGold
{
    Iap,
    WatchVideo,
    Camgpain,
    EndLess,
    DailyQuests,
    Achievement,
    PvP
}
