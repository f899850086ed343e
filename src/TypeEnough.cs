/*
 * Four resources numbered 0 to 3, in order GOLD, CRYSTAL, TICKET and PIECE.
 */
using UnityEngine;

public enum TypeEnough
{
    GOLD,
    CRYSTAL,
    TICKET,
    PIECE
}
