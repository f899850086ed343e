/*
 * Byte-backed enum of three receiver targets: Others 0, All 1 and MasterClient 2.
 */
using UnityEngine;

public enum ReceiverGroup : byte
{
    Others,
    All,
    MasterClient
}
