/*
 * Three claim states in order: PROCESS 0, CLAIM 1 and DONE 2.
 */
using UnityEngine;

public enum StateClaim
{
    PROCESS,
    CLAIM,
    DONE
}
