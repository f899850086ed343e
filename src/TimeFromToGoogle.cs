using System;
using UnityEngine;

/// <summary>
/// The game's clock: the time when it was made, moved on by the real time passed since, so that
/// changing the device clock later does not move it.
/// </summary>
public class TimeFromToGoogle : Singleton<TimeFromToGoogle>
{
    DateTime start = DateTime.Now;
    float startAt = Time.realtimeSinceStartup;

    public DateTime Now()
    {
        return start.AddSeconds(Time.realtimeSinceStartup - startAt);
    }

    /// <summary>
    /// The same clock in UTC.
    /// </summary>
    public DateTime TimeGoogle()
    {
        return Now().ToUniversalTime();
    }
}
