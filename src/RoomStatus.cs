/*
 * Three room states, with WAITING at 0 as the default, then PLAYING and FINISHED.
 */
using UnityEngine;

public enum RoomStatus
{
    WAITING,
    PLAYING,
    FINISHED
}
