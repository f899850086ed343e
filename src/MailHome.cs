/*
 * Drives the home-screen mail button. It polls the unread counts every 30 seconds and shows a
 * capped badge. On click it opens the inbox popup with the last counts, or the name prompt when
 * the player has no user id yet.
 */
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MailHome : MonoBehaviour
{
    
    public Button btnOpenMail;
    public Text countMailUnRead;
    public GameObject ojNoti;
    int countUser;
    int countGlobal;
    // Start is called before the first frame update
    void Start()
    {
        btnOpenMail.onClick.AddListener(OpenMail);
        // Calls CheckNoti immediately, then again every 30 seconds.
        InvokeRepeating("CheckNoti", 0, 30);
    }

    private void CheckNoti()
    {
        DungRequestBehaviour.mCountUnreadInbox.Request(CallBackCountUnRead);
    }

    private void OpenMail()
    {
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            DialogConfirm.Instance.Show(LocalizationManager.Instance.GetLocalizedValue("msg_check_internet"), null, null, string.Empty);
        }
        else
        {
            if (!string.IsNullOrEmpty(GAMESTATE.user_id))
            {
                // Passes the counts cached by the last poll; both are 0 until the first reply
                // arrives.
                PopupBoxInbox.Instance.Show(countUser,countGlobal);
            }
            else
            {
                UIInputName.Instance.Show();
            }
        }
    }

    private void CallBackCountUnRead(int normal, int global)
    {
        countUser = normal;
        countGlobal = global;
        int unread = normal + global;
        if (unread > 0)
        {
            // The badge caps at two digits: 105 unread shows "99+", while 7 shows "7".
            if(unread > 99)
            {
                countMailUnRead.text = "99+";
            }
            else
            {
                countMailUnRead.text = unread.ToString("N0");
            }
            ojNoti.SetActive(true);
        }
        else
        {
            ojNoti.SetActive(false);
        }
    }
}
