using System;
using UnityEngine;

/// <summary>
/// A clock on its own object: each frame it tells the time left to an end time (UTC), and when none
/// is left it calls back once and goes.
/// </summary>
public class CountDownClock : MonoBehaviour
{
    DateTime endTime;
    TimeTickEvent onTick;
    TimeOutEvent onTimeOut;

    public static CountDownClock CreateClockInstance(bool keepOnLoad)
    {
        var clock = new GameObject("CountDownClock");
        if (keepOnLoad)
            DontDestroyOnLoad(clock);
        return clock.AddComponent<CountDownClock>();
    }

    public void StartCountDown(DateTime endTime, TimeTickEvent onTick, TimeOutEvent onTimeOut)
    {
        this.endTime = endTime;
        this.onTick = onTick;
        this.onTimeOut = onTimeOut;
    }

    void Update()
    {
        TimeSpan left = endTime - DateTime.UtcNow;
        if (left < TimeSpan.Zero)
            left = TimeSpan.Zero;
        onTick(string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds));
        if (left == TimeSpan.Zero)
        {
            Destroy(gameObject);
            onTimeOut();
        }
    }
}
