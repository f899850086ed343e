using UnityEngine;

/// <summary>
/// The battle screen: its camera, the save-me dialog and the score.
/// </summary>
public class UIGameplay : MonoBehaviour
{
    public static UIGameplay instance;
    public CameraFollow mCamera;
    public GameObject dialogSaveMe;
    public ScoreController scoreController;

    void Awake()
    {
        instance = this;
    }
}
