using Firebase.Analytics;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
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

    public Image imgReward;
    public Text txtReward;
    public Sprite sprGold, sprCrystal;
    public Sprite[] sprItems = new Sprite[0];
    public GameObject uiVideoX2;
    public Button btnVideoX2;
    IEnumerator videoX2Reward;

    void Start()
    {
        btnVideoX2.onClick.AddListener(() =>
        {
            uiVideoX2.SetActive(false);
            Singleton<IronSourceManager>.Instance.ShowVideoAds(videoX2Reward);
        });
    }

    public void ShowGold(int value, bool playSound)
    {
        ShowReward(sprGold, value.ToString("n0"), playSound);
    }

    public void ShowCrystal(int value, bool playSound)
    {
        ShowReward(sprCrystal, "x" + value, playSound);
    }

    /// <summary>
    /// kinds[i] is the item kind shown with amount values[i]; the first kind gives the icon.
    /// </summary>
    public void ShowItem(int[] kinds, int[] values, bool playSound, bool vibrate)
    {
        ShowReward(kinds[0] < sprItems.Length ? sprItems[kinds[0]] : null, string.Join(" ", values.Select(v => "x" + v)), playSound);
        if (vibrate)
            Vibrate(1);
    }

    void ShowReward(Sprite icon, string text, bool playSound)
    {
        gameObject.SetActive(true);
        uiRewardResult.SetActive(true);
        imgReward.sprite = icon;
        txtReward.text = text;
        if (playSound)
            SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY);
    }

    /// <summary>
    /// Offers a rewarded video that doubles a reward; watched to the end, it runs reward.
    /// </summary>
    public void ShowVideoX2(IEnumerator reward, string place, bool playSound)
    {
        videoX2Reward = reward;
        FirebaseAnalytics.LogEvent("video_x2_offer", new Parameter("place", place));
        gameObject.SetActive(true);
        uiVideoX2.SetActive(true);
        if (playSound)
            SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY);
    }
}
