using UnityEngine;

/// <summary>
/// The reward screen, which also vibrates the phone for game events.
/// </summary>
public class UIRewardAll : MonoBehaviour
{
    public static UIRewardAll instance;

    void Awake()
    {
        instance = this;
    }

    public void Vibrate(int times)
    {
        for (int i = 0; i < times; i++)
            Handheld.Vibrate();
    }
}
