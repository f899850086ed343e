using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using System.Collections;
using System.Linq;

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

    public Image[] imgItems = new Image[0];
    public Text[] txtItems = new Text[0];
    public Sprite[] sprItems = new Sprite[0];

    /// <summary>
    /// Shows the result panel with each reward: the sprite of its item index and its amount.
    /// </summary>
    public void ShowItem(int[] indexItems, int[] amounts, bool isX2 = false, bool isVideo = false, int typeReward = 0, System.Action callback = null, int x2 = 0)
    {
        gameObject.SetActive(true);
        uiRewardResult.SetActive(true);
        for (int i = 0; i < imgItems.Length; i++)
        {
            imgItems[i].gameObject.SetActive(i < amounts.Length);
            if (i < amounts.Length)
            {
                imgItems[i].sprite = sprItems[indexItems[i]];
                txtItems[i].text = "x" + amounts[i].ToString("n0");
            }
        }
    }

    public void ShowGold(int gold, bool isX2 = false)
    {
        ShowItem(new[] { (int)TypeRewardAll.GOLD }, new[] { gold }, isX2, false);
    }

    public void ShowCrystal(int crystal, bool isX2 = false)
    {
        ShowItem(new int[] { (int)TypeRewardAll.CRYSTAL }, new int[] { crystal });
    }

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
