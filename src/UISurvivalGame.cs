/*
 * Shows in-game survival status: the restricted wave, the alive count out of all users, and a
 * round countdown. A new countdown clock starts only when the wave changes and restrictTime is
 * positive. Each tick writes the remaining time to roundCountdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISurvivalGame : MonoBehaviour
{
    public Text roundWave;
    public Text roundCountdown;
    public Text alivePlayer;
    /// <summary>
    /// Starts at -1, so the first wave received with a positive restrictTime starts a countdown.
    /// </summary>
    private int currentRestrictWave = -1;

    public void UpdateBattleInfo(PvPSurvivalRoom battleInfo, TimeOutEvent OnTimeOut)
    {
        roundWave.text = "Round Wave : " + battleInfo.restrictWave;
        alivePlayer.text = "Round Alive : " + battleInfo.alive + "/" + battleInfo.users.Count;

        if (currentRestrictWave != battleInfo.restrictWave && battleInfo.restrictTime > 0)
        {
            currentRestrictWave = battleInfo.restrictWave;
            TriggerCountdown(battleInfo.restrictTime, OnTimeOut);
        }
    }

    void TriggerCountdown(long timeInMilliseconds, TimeOutEvent OnTimeOut)
    {
        var endTime = ItemManager.ConvertTimestampToUTCtime(timeInMilliseconds);
        var clock = CountDownClock.CreateClockInstance(false);
        clock.StartCountDown(endTime, UpdateCountdownTime, OnTimeOut);
    }

    public void UpdateCountdownTime(string remainTimes)
    {
        roundCountdown.text = "Round Time : " + remainTimes;
    }
}
