using System;

/// <summary>
/// The time the game's countdowns run on.
/// </summary>
public class TimeFromToGoogle : Singleton<TimeFromToGoogle>
{
    public DateTime Now()
    {
        return DateTime.Now;
    }
}
