using System;

/// <summary>
/// The game's clock for cooldowns and subscriptions.
/// </summary>
public class TimeFromToGoogle : Singleton<TimeFromToGoogle>
{
    public DateTime Now()
    {
        return DateTime.Now;
    }
}
