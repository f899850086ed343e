/*
 * Two values: User at 0, which is the default, and System at 1.
 */
using UnityEngine;

public enum typeIb
{
    User,
    System
}
