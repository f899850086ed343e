using UnityEngine;

/// <summary>
/// time out event.
/// </summary>
public delegate void TimeOutEvent();

/// <summary>
/// time tick event.
/// </summary>
/// <param name="data"></param>
public delegate void TimeTickEvent(string data);
