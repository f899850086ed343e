using System.Linq;
using UnityEngine;
using UnityEngine.UI;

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

    public Text txtReward;
    public Button btnVideoX2;

    public void ShowGold(int gold, bool playSound = true)
    {
        ShowItem(new[] { (int)ItemType.Gold }, new[] { gold }, playSound);
    }

    public void ShowCrystal(int crystal, bool playSound = true)
    {
        ShowItem(new[] { (int)ItemType.Crystal }, new[] { crystal }, playSound);
    }

    /// <summary>
    /// Shows the rewards, item id with its amount, in the result panel.
    /// </summary>
    public void ShowItem(int[] items, int[] values, bool playSound = true, bool vibrate = false, int delay = 0, System.Action onClose = null, int x2 = 0)
    {
        gameObject.SetActive(true);
        uiRewardResult.SetActive(true);
        txtReward.text = string.Join(", ", items.Select((item, i) => item + " x" + values[i]));
        if (playSound)
            Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY);
        if (vibrate)
            Vibrate(1);
    }

    /// <summary>
    /// Offers a video under the result that runs reward once watched.
    /// </summary>
    public void ShowVideoX2(System.Collections.IEnumerator reward, string place, bool vibrate)
    {
        Singleton<AnalysticManager>.Instance.VideoPopupShow(place);
        btnVideoX2.gameObject.SetActive(true);
        btnVideoX2.onClick.RemoveAllListeners();
        btnVideoX2.onClick.AddListener(() =>
        {
            btnVideoX2.gameObject.SetActive(false);
            Singleton<IronSourceManager>.Instance.ShowVideoAds(reward);
        });
        if (vibrate)
            Vibrate(1);
    }
}
