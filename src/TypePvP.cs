/*
 * Two PvP kinds: PVP2 at 0 as the default and PVP4 at 1.
 */
using UnityEngine;

public enum TypePvP
{
    PVP2,
    PVP4
}
