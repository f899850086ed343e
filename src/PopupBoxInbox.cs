/*
 * Inbox popup with two tabs, received user mail and global system mail, that share one pool of
 * message rows. Switching tabs or reloading hides every row, shows the waiting overlay and starts
 * the matching fetch. The fetch's success callback fills rows from the reply, and its failure
 * callback shows the empty marker. crTypeIb records the current tab and decides what Reload
 * fetches.
 */
using TordeFen;
using Clan;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
public class PopupBoxInbox : SingletonPopup<PopupBoxInbox>
{
    public Sprite active;
    public Sprite inActive;
    public Button btnUser;
    public Button btnSystem;
    public Button btnClose;
    public GameObject emptyMail;
    public GameObject notiNormal;
    public GameObject notiGlobal;

    public List<OverViewMessage> listMessage = new List<OverViewMessage>();
    /// <summary>
    /// Starts on System so the first Show goes through ClickUser, which switches to and loads the
    /// user tab.
    /// </summary>
    public typeIb crTypeIb = typeIb.System;

    void Start()
    {
        btnSystem.onClick.AddListener(ClickSystem);
        btnUser.onClick.AddListener(ClickUser);
        btnClose.onClick.AddListener(() => { Close(); });
    }

    public void Show(int normal, int global)
    {
        if(global > 0)
        {
            notiGlobal.SetActive(true);
        }
        else
        {
            notiGlobal.SetActive(false);
        }
        Show();
        // From User, only reload; from System, call ClickUser to switch tabs and load, since
        // ClickUser returns early when already on User.
        if (crTypeIb == typeIb.User)
            Reload();
        else
            ClickUser();
    }

    private void ClickSystem()
    {
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (crTypeIb == typeIb.System) return;
        btnUser.image.sprite = inActive;
        btnSystem.image.sprite = active;
        crTypeIb = typeIb.System;
        LoadMessageSystem();
        // Opening the system tab clears its badge.
        notiGlobal.SetActive(false);
        for (int i = 0; i < listMessage.Count; i++)
        {
            listMessage[i].gameObject.SetActive(false);
        }
    }
    private void ClickUser()
    {
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (crTypeIb == typeIb.User) return;
        btnUser.image.sprite = active;
        btnSystem.image.sprite = inActive;

        crTypeIb = typeIb.User;
        LoadMessageNormal();
        for (int i = 0; i < listMessage.Count; i++)
        {
            listMessage[i].gameObject.SetActive(false);
        }
    }
    void ShowMessage(List<Inbox> result)
    {
        int count = result.Count;
        if (count > 0)
        {
            emptyMail.SetActive(false);
        }
        else
        {
            emptyMail.SetActive(true);
        }
        // Only the first listMessage.Count records fit and any extras are dropped; rows past the
        // result count stay hidden from the earlier reset.
        for (int i = 0; i < listMessage.Count; i++)
        {
            if(i < count)
            {
                listMessage[i].Show(result[i]);
            }
        }
        UIWating.Instance.Hide();
    }
    private void LoadMessageNormal()
    {
        UIWating.Instance.Show();
        // The same method group serves both arguments; each delegate type selects the matching
        // CallBackIb overload.
        DungRequestBehaviour.mFetchReceivedInbox.Request(CallBackIb, CallBackIb);
    }
    private void LoadMessageSystem()
    {
        UIWating.Instance.Show();
        DungRequestBehaviour.mFetchGlobalInbox.Request(CallBackIb, CallBackIb);
    }
    public void Reload()
    {
        if (crTypeIb == typeIb.User)
        {
            LoadMessageNormal();
        }
        else
        {
            LoadMessageSystem();
        }
        for (int i = 0; i < listMessage.Count; i++)
        {
            listMessage[i].gameObject.SetActive(false);
        }
    }
    private void CallBackIb(string result)
    {
        // On the failure path, shows the empty marker and hands the string to the waiting overlay
        // as it closes.
        emptyMail.SetActive(true);
        UIWating.Instance.Hide(result);
    }
    private void CallBackIb(List<Inbox> result)
    {
        ShowMessage(result);
    }

    private void Close()
    {
        Hide();
    }
}
