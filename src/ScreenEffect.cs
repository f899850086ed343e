/*
 * Three screen effects, with Blind at 0 as the default, then Frozen and Slowed.
 */
using UnityEngine;

public enum ScreenEffect
{
    Blind,
    Frozen,
    Slowed
}
