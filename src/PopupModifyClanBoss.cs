/*
 * Popup for picking the boss start hour, 0 to 23 UTC, with left and right buttons that wrap, while
 * Update shows the current UTC time from TimeGoogle. Apply shows a waiting popup and sends the
 * hour, shifted by seven, to mModifyClanBoss. The bool callback reloads clan boss data on success,
 * and the string callback shows the returned message.
 */
using TordeFen;
using Localization;
using UnityEngine;
using UnityEngine.UI;

public class PopupModifyClanBoss : SingletonPopup<PopupModifyClanBoss>
{
    public Button btnLeft;
    public Button btnRight;
    public Button btnApply;
    public Button btnClose;
    public Text timeSelect;
    public Text timeUtc;

    private int[] time = new int[]
    {
        0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23
    };
    /// <summary>
    /// Kept between openings, so the popup reopens on the last chosen hour.
    /// </summary>
    private int indexTime = 0;

    /// <summary>
    /// Start runs once per component, so each listener is added only once.
    /// </summary>
    void Start()
    {
        btnLeft.onClick.AddListener(LeftClick);
        btnRight.onClick.AddListener(RightClick);
        btnApply.onClick.AddListener(Apply); 
        btnClose.onClick.AddListener(Close);
    }
    private void Update()
    {
        timeUtc.text = Singleton<TimeFromToGoogle>.Instance.TimeGoogle().ToString("HH:mm:ss UTC");
    }
    public void Show()
    {
        View();
        Show(null, true);
    }
    void View()
    {
        timeSelect.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time[indexTime],0,0)+" UTC";
    }
    void LeftClick()
    {
        // Wraps around: left from 00:00 goes to 23:00, and RightClick goes from 23:00 back to
        // 00:00.
        if(indexTime == 0)
        {
            indexTime = 23;
        }
        else
        {
            indexTime--;
        }
        View();
    }
    void RightClick()
    {
        if(indexTime == 23)
        {
            indexTime = 0;
        }
        else
        {
            indexTime++;
        }
        View();
    }
    int ConvertToVietNameTime(int UTChour)
    {
        // Example: 20 UTC gives (20+7)%24 = 3.
        return (UTChour + 7) % 24;
    }
    void Apply()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        SingletonPopup<UIWating>.Instance.Show();
        DungRequestBehaviour.mModifyClanBoss.Request(ConvertToVietNameTime(indexTime), ModifyCallBack, ModifyCallBack);
    }
    void Close()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide();
    }

    /// <summary>
    /// On success the boss data is reloaded; on a false result only the waiting popup closes.
    /// </summary>
    void ModifyCallBack(bool result)
    {
        if (result)
        {
            SingletonPopup<UIWating>.Instance.Hide(null);
            Singleton<DungRequestBehaviour>.Instance.InitClanBoss();
            Hide();
        }
        else
            SingletonPopup<UIWating>.Instance.Hide(null);
    }
    void ModifyCallBack(string result)
    {
        SingletonPopup<UIWating>.Instance.Hide(result, null, "Clan");
    }
}
