/*
 * Shows the lobby's joined-player count and the match-start countdown. TriggerCountdown converts
 * the millisecond timestamp to a UTC end time and starts a clock at most once per component, since
 * isTrigger is never reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISurvivalRoom : MonoBehaviour
{
    public Text joinedPlayer;
    public Text timeCounter;
    bool isTrigger;

    public void UpdateJoinedPlayer(int joinedPlayers, int maxPlayers)
    {
        joinedPlayer.text = string.Format("Joined {0}/{1}", joinedPlayers, maxPlayers);
    }

    public void TriggerCountdown(long timeInMilliseconds, TimeOutEvent OnTimeOut)
    {
        if (isTrigger)
        {
            return;
        }

        isTrigger = true;
        var endTime = ItemManager.ConvertTimestampToUTCtime(timeInMilliseconds);
        var clock = CountDownClock.CreateClockInstance(false);
        clock.StartCountDown(endTime, UpdateCountdownTime, OnTimeOut);
    }

    public void UpdateCountdownTime(string remainTimes)
    {
        timeCounter.text = remainTimes;
    }
}
