/*
 * Three tutorial settings: Egnored 0, NoSlowMotion 1 and SlowMotion 2.
 */
using UnityEngine;

public enum TutConfig
{
    Egnored,
    NoSlowMotion,
    SlowMotion
}
