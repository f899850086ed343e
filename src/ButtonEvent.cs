/*
 * Drives a pulsing event button: each frame it picks an icon from TimeEvent.status and shows
 * TimeEvent.seconds as a day count plus an hh:mm clock, and a click gates entry to the Event
 * scene. A click needs a Facebook login (otherwise loginface is shown) and a campaign level of at
 * least 4. When GAMESTATE.GetEvent is false and status is 3, it also needs a true answer from the
 * Firebase gift check. Start also runs a one-time boss-value update guarded by a PlayerPrefs flag.
 */
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ButtonEvent : MonoBehaviour
{
    public GameObject loginface;
    public Sprite Eventstart;
    public Sprite BeforeEvent;
    public Sprite AfterEvent;
    public Text txtDay;
    public Text txtMinute;

    public Image imgEvent;

    public int Totalsecond;
    public int minutes, housr, day;
    void Start()
    {
        // Scales toward 0.8 over 0.7 seconds and back, repeating 10000 times, so the button keeps
        // pulsing while the scene is open.
        transform.DOScale(0.8f, 0.7f).SetLoops(10000, LoopType.Yoyo);
        Updateboss_V2();
    }
    public void Updateboss_V2()
    {
        // The checkupdate_v2 flag makes UpdateValueBoss run once per install: after the first call
        // it is stored as 1 and later calls skip it.
        if (PlayerPrefs.GetInt("checkupdate_v2", 0) == 0) {
            Singleton<ItemManager>.Instance.UpdateValueBoss();
            PlayerPrefs.SetInt("checkupdate_v2", 1);
        }
    }

    void Update()
    {
        // Status 0 blanks the icon and both texts; any other status goes on to the countdown
        // below, and a value other than 1, 2 or 3 keeps the previous sprite.
        if (TimeEvent.status == 0)
        {
            imgEvent.sprite = null;
            txtDay.text = null;
            txtMinute.text = null;
        }
        else
        {
            if (TimeEvent.status == 1)//icon note
            {
                imgEvent.sprite = BeforeEvent;
            }

            else if (TimeEvent.status == 2)//icon event
            {

                imgEvent.sprite = Eventstart;
            }
            else if (TimeEvent.status == 3)//icon reward
            {
                imgEvent.sprite = AfterEvent;
            }
            Totalsecond = TimeEvent.seconds;
            // Splits the remaining seconds into whole days, hours and minutes, and leftover
            // seconds are dropped. Example: 93784 s gives day 1, housr 2, minutes 3, shown as "1
            // days" and "02:03".
            day = Totalsecond / 86400;
            housr = (Totalsecond - day * 86400) / 3600;
            minutes = (Totalsecond - day * 86400 - housr * 3600) / 60;

            if (day > 0)
            {
                txtDay.text = string.Format("{0} days", day.ToString());
            }
            else
            {
                txtDay.text = null;
            }

            // These branches zero-pad hours and minutes below 10 to two digits, so 9 h 5 min reads
            // "09:05".
            if (housr >= 10)
            {
                if (minutes >= 10)
                {
                    txtMinute.text = string.Format("{0}:{1}", housr.ToString(), minutes.ToString());
                }
                else if (minutes < 10)
                {
                    txtMinute.text = string.Format("{0}:0{1}", housr.ToString(), minutes.ToString());

                }
            }
            else if (housr < 10)
            {
                if (minutes >= 10)
                {
                    txtMinute.text = string.Format("0{0}:{1}", housr.ToString(), minutes.ToString());

                }
                else if (minutes < 10)
                {
                    txtMinute.text = string.Format("0{0}:0{1}", housr.ToString(), minutes.ToString());

                }
            }
        }
    }


    void OnMouseUpAsButton()
    {
        if (GameObject.Find("SoundClick") != null)
        {
            GameObject.Find("SoundClick").GetComponent<SoundFollow>().PlaySound();
        }
        if (FB.IsLoggedIn)
        {
            // Players below campaign level 4 get a message and stay on this scene.
            if (DecodeData.Get(GAMESTATE.LEVEL, 0) < 4)
            {
                Localization.LocalizationManager lc = TSingleton<Localization.LocalizationManager>.Instance;
                TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(lc.GetLocalizedValue(LocalizationKey.msg_pass_x_lv_campaign_first, 3, null), null, null, string.Empty);

                return;
            }

            if (!GAMESTATE.GetEvent)
            {
                if (TimeEvent.status == 3)
                {
                    // On status 3 the Event scene loads only if the gift check reports true; a
                    // false result leaves the player here.
                    TSingleton<FirebaseManager>.Instance.CheckGiveGift(delegate (bool callback) {
                        if (callback)
                        {
                            Singleton<WaitScene>.Instance.LoadScene("Event");
                        }
                        return;
                    });
                }
                else
                {
                    Singleton<WaitScene>.Instance.LoadScene("Event");
                }

            }


            else
            {
                TSingleton<FirebaseManager>.Instance.PushcountUserPlayEvent();
                Singleton<WaitScene>.Instance.LoadScene("Event");
            }
        }
        else
        {
            loginface.SetActive(true);
        }
    }
}
