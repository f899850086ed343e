using UnityEngine;

/// <summary>
/// The timed event's clock; the start-up scene enables it with the other managers.
/// </summary>
public class TimeEvent : MonoBehaviour
{
}
