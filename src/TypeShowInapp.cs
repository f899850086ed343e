/*
 * Four in-app display kinds with explicit values 1 to 4; the default 0 is unnamed.
 */
using UnityEngine;

public enum TypeShowInapp
{
    STARTER_PACK = 1,
    DAILY_SALE = 2,
    SUBSCRIPTION = 3,
    DAILY_NORMAL = 4
}
