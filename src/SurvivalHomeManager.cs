/*
 * Drives the survival entry screen: a button press asks the server for a rangeId using the stored
 * point total, then joins a room in that range, saves the room id and loads the WaitRoom scene.
 * Each step starts only from the previous step's success callback, so the join never runs without
 * a rangeId.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SurvivalHomeManager : MonoBehaviour
{
    public Button joinButton;

    JoinPvPSurvivalBehaviour mJoinPvPSurvivalBehaviour;
    PvPSurvivalTrafficBehaviour mPvPSurvivalTrafficBehaviour;
    int rangeId;

    void Awake()
    {
        AsynDateTime.Instance.AsynInternetTime();
        mJoinPvPSurvivalBehaviour = gameObject.AddComponent<JoinPvPSurvivalBehaviour>();
        mPvPSurvivalTrafficBehaviour = gameObject.AddComponent<PvPSurvivalTrafficBehaviour>();

        joinButton.onClick.AddListener(() => { ClickJoinRoom(); });
    }
    public void ClickJoinRoom()
    {
        PvPSurvivalUser user = SurvivalManager.GetSuvivalUserInfo();
        // The point total defaults to 0 when none has been stored.
        int point = PlayerPrefs.GetInt("survivalPoint", 0);
        mPvPSurvivalTrafficBehaviour.Send(user.id, point, OnSurvivalTrafficSuccess, OnSurvivalTrafficFaild);
    }

    private void OnSurvivalTrafficSuccess( PvPSurvivalTrafficResponse res )
    {
        Debug.LogError("OnSurvivalTrafficSuccess rangId = " + res.rangeId);
        rangeId = res.rangeId;
        PvPSurvivalUser user = SurvivalManager.GetSuvivalUserInfo(); 
        mJoinPvPSurvivalBehaviour.Send(user.id, user.name, rangeId, OnJoinRoomSuccess, OnJoindRoomFaild);
    }
    
    private void OnSurvivalTrafficFaild( string errors )
    {
        Debug.LogError("OnSurvivalTrafficFaild: "+errors);
    }

    public void OnJoinRoomSuccess(JoinPvPSurvivalResponse roomData)
    {
        Debug.LogError("OnJoinRoomSuccess");
        string roomId = roomData.room.roomId;
        // This key must match the one SurvivalManager.InitRoomId reads, or the match starts with
        // an empty room id.
        PlayerPrefs.SetString("survivalRoomId", roomId);
		SceneManager.LoadScene("WaitRoom");
    }
    public void OnJoindRoomFaild( string msg )
    {

    }

}
