/*
 * Four temperature states, with normal at 0 as the default, then burned, chilled and frozen.
 */
using UnityEngine;

public enum TemperatureState
{
    normal,
    burned,
    chilled,
    frozen
}
