/*
 * Five states with explicit values 1 to 5; the default 0 has no named member.
 */
using UnityEngine;

public enum State_Miniship
{
    STATE1 = 1,
    STATE2 = 2,
    STATE3 = 3,
    STATE4 = 4,
    STATE5 = 5,
}
