using System;

/// <summary>
/// The clock the timed features trust: TimeGoogle is UTC, Now is the same moment in local time.
/// </summary>
public class TimeFromToGoogle : Singleton<TimeFromToGoogle>
{
    public DateTime TimeGoogle()
    {
        return DateTime.UtcNow;
    }

    public DateTime Now()
    {
        return TimeGoogle().ToLocalTime();
    }
}
