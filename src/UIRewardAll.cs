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
    /// Opens the result panel with the rewards won: items[i] is a TypeRewardAll, values[i] its amount.
    /// </summary>
    public void ShowItem(int[] items, int[] values)
    {
        gameObject.SetActive(true);
        uiRewardResult.SetActive(true);
    }

    public void ShowGold(int gold)
    {
        ShowItem(new int[] { (int)TypeRewardAll.GOLD }, new int[] { gold });
    }

    public void ShowCrystal(int crystal)
    {
        ShowItem(new int[] { (int)TypeRewardAll.CRYSTAL }, new int[] { crystal });
    }
}
