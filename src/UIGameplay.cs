using UnityEngine;

/// <summary>
/// The battle screen's interface; instance is the one open, if any.
/// </summary>
public class UIGameplay : MonoBehaviour
{
    public static UIGameplay instance;

    void Awake()
    {
        instance = this;
    }

    public CameraFollow mCamera;
    public GameObject dialogSaveMe;
    public ScoreController scoreController;
}
