/*
 * Four event timing states numbered 0 to 3, with EventRuning as the default.
 */
using UnityEngine;

public enum TimeStatus
{
    EventRuning,
    BeforeEvent,
    AfterEvent,
    EventDown
}
