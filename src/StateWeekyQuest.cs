/*
 * Two quest states: DOING is 0 and the default, and DONE is 1.
 */
using UnityEngine;

public enum StateWeekyQuest
{
    DOING,
    DONE
}
