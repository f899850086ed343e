using System;
using Clan;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the inbox list: sender, title, time and an unread mark. Tapped, the mail is read;
/// deleted, the list is read again.
/// </summary>
public class OverViewMessage : MonoBehaviour
{
    public Text txtSender;
    public Text txtTitle;
    public Text txtTime;
    public GameObject unread;
    public Button btnOpen;
    public Button btnDelete;
    Inbox inbox;

    void Start()
    {
        btnOpen.onClick.AddListener(Open);
        btnDelete.onClick.AddListener(Delete);
    }

    public void Show(Inbox inbox)
    {
        this.inbox = inbox;
        txtSender.text = inbox.senderName;
        txtTitle.text = inbox.title;
        txtTime.text = DateTimeOffset.FromUnixTimeMilliseconds(inbox.createdTime).LocalDateTime.ToString("dd/MM/yyyy HH:mm");
        unread.SetActive(!inbox.read);
        gameObject.SetActive(true);
    }

    void Open()
    {
        DungRequestBehaviour.mReadInbox.Request(inbox.ibId, r =>
        {
            inbox.read = true;
            unread.SetActive(false);
        }, null);
    }

    void Delete()
    {
        UIWating.Instance.Show();
        DungRequestBehaviour.mDeleteInbox.Request(inbox.ibId, r => PopupBoxInbox.Instance.Reload(), e => UIWating.Instance.Hide(e));
    }
}
