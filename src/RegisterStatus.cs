/*
 * Four registration states numbered 0 to 3, with None as the default zero.
 */
using UnityEngine;

public enum RegisterStatus
{
    None,
    Registed,
    Waiting,
    OK
}
