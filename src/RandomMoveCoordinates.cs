/*
 * Axis selections: None at 0, then three two-axis planes, then XYZ covering all three axes.
 */
using UnityEngine;

public enum RandomMoveCoordinates
{
    None,
    XY,
    XZ,
    YZ,
    XYZ
}
