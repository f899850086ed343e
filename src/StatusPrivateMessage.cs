/*
 * Three private message states: InvitePlay 0, Accept 1 and Reject 2.
 */
using UnityEngine;

public enum StatusPrivateMessage
{
    InvitePlay,
    Accept,
    Reject
}
