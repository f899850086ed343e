/*
 * Four market categories numbered 0 to 3, with Special as the default.
 */
using UnityEngine;

public enum TypeMarket
{
    Special,
    Skin,
    Card,
    Other
}
