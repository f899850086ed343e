/*
 * Runs the waiting room of a PvP survival match. Awake builds level data for range 1 and starts
 * pinging through SurviveBase. While the room is WAITING, each ping refreshes the joined count.
 * Once a ping reports PLAYING with a begin time, a single countdown runs and then loads the
 * loading scene. The leave button asks the server to remove the user and returns home only if that
 * succeeds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SurvivalRoomManager : SurviveBase
{
    public UISurvivalRoom UISurvivalRoom;
    public Button leaveButton;
    private LeavePvPSurvivalBehaviour mLeavePvPSurvivalBehaviour;

    bool isStartGame;
    int rangeId;

    public override void Awake()
    {
        mLeavePvPSurvivalBehaviour = gameObject.AddComponent<LeavePvPSurvivalBehaviour>();

        base.Awake();
        leaveButton.onClick.AddListener(() => { OnClickLeaveRoom(); });
        TSingleton<PvPLevelGenerator>.Instance.CreateLevelData(CPRange.Range_1);
        StartPing();
    }

    public override string InitRoomId()
    {
        return PlayerPrefs.GetString("survivalRoomId", string.Empty);
    }

    public void OnClickLeaveRoom()
    {
        PvPSurvivalUser userInfo = SurvivalManager.GetSuvivalUserInfo();
        mLeavePvPSurvivalBehaviour.Send(userInfo.id, roomId, OnLeaveRoomSuccess, OnLeaveRoomFail);
    }

    void OnLeaveRoomSuccess(LeavePvPSurvivalResponse res)
    {
        Debug.LogError("OnLeaveRoomSuccess");
        SceneManager.LoadScene("Home");
    }

    void OnLeaveRoomFail(string err)
    {
        Debug.LogError("OnLeaveRoomFail");
    }

    public override void OnPingSuccess(PushDataPvPSurvivalResponse res)
    {
        PvPSurvivalRoom mRoom = res.room;

        // isStartGame stops later pings from starting a second countdown.
        if (!isStartGame && mRoom.roomStatus == RoomStatus.PLAYING && mRoom.beginTime > 0)
        {
            isStartGame = true;
            this.UISurvivalRoom.TriggerCountdown(mRoom.beginTime, () =>
            {
                StartGame();
            });
        }

        if (mRoom.roomStatus == RoomStatus.WAITING)
        {
            // The maximum shown is always 10.
            UISurvivalRoom.UpdateJoinedPlayer(mRoom.users.Count, 10);
        }
    }

    void StartGame()
    {
        SceneManager.LoadScene("LoadingSurvivalGame");
    }

    public override void OnPingFaild(string errors)
    {
        Debug.LogError("OnPingFaild");
    }
}
