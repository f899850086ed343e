/*
 * Keeps two registries keyed by event name, one for listeners that take an object and one for
 * plain listeners, and one name can have both. Listeners are chained delegates, so a listener
 * added twice runs twice.
 */
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Named events: listeners added under a name are called, with the data given to those that take
/// it, when the event is triggered.
/// </summary>
public class EventManager
{
    static readonly Dictionary<string, UnityAction<object>> events = new Dictionary<string, UnityAction<object>>();
    static readonly Dictionary<string, UnityAction> plainEvents = new Dictionary<string, UnityAction>();

    public static void AddListener(string eventName, UnityAction<object> listener)
    {
        // For a new name TryGetValue leaves current null, and null plus the listener is just the
        // listener.
        events.TryGetValue(eventName, out UnityAction<object> current);
        events[eventName] = current + listener;
    }

    public static void AddListener(string eventName, UnityAction listener)
    {
        plainEvents.TryGetValue(eventName, out UnityAction current);
        plainEvents[eventName] = current + listener;
    }

    public static void RemoveListener(string eventName, UnityAction<object> listener)
    {
        // Removing the last listener leaves a null entry under the name; an unknown name is
        // ignored.
        if (events.TryGetValue(eventName, out UnityAction<object> current))
            events[eventName] = current - listener;
    }

    public static void RemoveListener(string eventName, UnityAction listener)
    {
        if (plainEvents.TryGetValue(eventName, out UnityAction current))
            plainEvents[eventName] = current - listener;
    }

    public static void TriggerEvent(string eventName, object data = null)
    {
        // Object listeners run before plain ones; a name with no listeners does nothing.
        if (events.TryGetValue(eventName, out UnityAction<object> listeners) && listeners != null)
            listeners(data);
        if (plainEvents.TryGetValue(eventName, out UnityAction plain) && plain != null)
            plain();
    }
}
