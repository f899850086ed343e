/*
 * Three recommendation kinds: SHIP 0, CARD 1 and SKIN 2.
 */
using UnityEngine;

public enum TypeRecommend
{
    SHIP,
    CARD,
    SKIN
}
