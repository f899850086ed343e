using UnityEngine;

/// <summary>
/// The reward screen: the result of a reward and the subscription reward panel; it also vibrates
/// the phone for game events.
/// </summary>
public class UIRewardAll : MonoBehaviour
{
    public static UIRewardAll instance;

    public GameObject uiRewardResult;
    public GameObject uiRewardSubscription;

    void Awake()
    {
        instance = this;
    }

    public void ShowRewardSubscription()
    {
        gameObject.SetActive(true);
        uiRewardSubscription.SetActive(true);
    }

    public void Vibrate(int times)
    {
        for (int i = 0; i < times; i++)
            Handheld.Vibrate();
    }
}
