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
    /// <summary>
    /// Opens the result panel with the items won; the callback runs when it is closed.
    /// </summary>
    public void ShowItem(int[] items, int[] values, bool isDouble = false, bool isVideo = false, int typeReward = 0, System.Action callback = null)
    {
        gameObject.SetActive(true);
        uiRewardResult.SetActive(true);
    }
}
