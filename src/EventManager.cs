using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Named events: listeners added under a name are called, with the data given, when the event is triggered.
/// </summary>
public class EventManager
{
    static readonly Dictionary<string, UnityAction<object>> events = new Dictionary<string, UnityAction<object>>();

    public static void AddListener(string eventName, UnityAction<object> listener)
    {
        events.TryGetValue(eventName, out UnityAction<object> current);
        events[eventName] = current + listener;
    }

    public static void RemoveListener(string eventName, UnityAction<object> listener)
    {
        if (events.TryGetValue(eventName, out UnityAction<object> current))
            events[eventName] = current - listener;
    }

    public static void TriggerEvent(string eventName, object data)
    {
        if (events.TryGetValue(eventName, out UnityAction<object> listeners) && listeners != null)
            listeners(data);
    }
}
