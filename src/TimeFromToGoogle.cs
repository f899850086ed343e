using System;

/// <summary>
/// The clock the game's timers and daily resets read.
/// </summary>
public class TimeFromToGoogle : Singleton<TimeFromToGoogle>
{
    public DateTime Now()
    {
        return DateTime.Now;
    }
}
