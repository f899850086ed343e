/*
 * Three difficulties numbered 0 to 2, with Easy as the default value.
 */
using UnityEngine;

public enum TypeBossMode
{
    Easy,
    Medium,
    Hard
}
