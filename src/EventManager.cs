using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Named events: listeners added under a name are called when the event is triggered.
/// </summary>
public class EventManager
{
    static readonly Dictionary<string, UnityAction> events = new Dictionary<string, UnityAction>();

    public static void AddListener(string eventName, UnityAction listener)
    {
        events.TryGetValue(eventName, out UnityAction current);
        events[eventName] = current + listener;
    }

    public static void RemoveListener(string eventName, UnityAction listener)
    {
        if (events.TryGetValue(eventName, out UnityAction current))
            events[eventName] = current - listener;
    }

    public static void TriggerEvent(string eventName)
    {
        if (events.TryGetValue(eventName, out UnityAction listeners) && listeners != null)
            listeners();
    }
}
