/*
 * Runs the client side of a survival match on SurviveBase's ping loop: each ping reports the
 * player's wave, and each reply either ends the match as a win when at most one player is alive or
 * hands the room to the UI with a timeout callback. On that timeout the player loses unless their
 * wave is past the room's restrictWave.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SurvivalManager : SurviveBase
{

    public UISurvivalGame UISurvivalGame;
    public SurvivalGameManager SurvivalGameManager;
    PvPSurvivalRoom room;

	int myWave = 0;
    public int waveStep = 1;

    public override string InitRoomId()
    {
        return PlayerPrefs.GetString("survivalRoomId",string.Empty);
    }

    public override void Awake()
    {
        // The base call must come first: it creates the push component and sets roomId, which the
        // first ping uses at once.
        base.Awake();   
        StartPing();
    }

    public override void PingInfo()
    {
        PvPSurvivalUser data = GetSuvivalUserInfo();
        data.wave = GetMyWave();
        mPushDataPvPSurvivalBehaviour.Send(data, roomId, OnPingSuccess, OnPingFaild);
    }

    public override void OnPingSuccess(PushDataPvPSurvivalResponse res)
    {
        room = res.room;
        if (room.alive <= 1)
        {
            SurvivalGameManager.ShowWinSurvival();
        }
        else
        {
            UISurvivalGame.UpdateBattleInfo(room, OnNextWaveTimeout);
        }
    }

    public void OnNextWaveTimeout()
    {
        if (!IsPassRestrictWave())
        {
            SurvivalGameManager.ShowLoseSurvival();
        }
    }

    public bool IsPassRestrictWave()
    {
        return room.restrictWave < GetMyWave();
    }

    /// <summary>
    /// Each call adds waveStep before returning, so pings and the timeout check both advance the
    /// wave: with waveStep 1, myWave 4 and restrictWave 5, the check sees 5, 5 &lt; 5 fails, and
    /// the player loses.
    /// </summary>
    private int GetMyWave()
    {
        myWave += waveStep;
        return myWave;
    }

    /// <summary>
    /// Only id and name are filled; wave and dead keep their defaults.
    /// </summary>
    public static PvPSurvivalUser GetSuvivalUserInfo()
    {
        PvPSurvivalUser userInfo = new PvPSurvivalUser
        {
            id = TSingleton<GameContext>.Instance.testId,
            name = PlayerPrefs.GetString("NameUser","NoName"),
        };

		return userInfo;
    }
    

}
