using System;
using Clan;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the inbox list: sender, title, time and an unread mark.
/// </summary>
public class OverViewMessage : MonoBehaviour
{
    public Text txtSender;
    public Text txtTitle;
    public Text txtTime;
    public GameObject unread;

    public void Show(Inbox inbox)
    {
        txtSender.text = inbox.senderName;
        txtTitle.text = inbox.title;
        txtTime.text = DateTimeOffset.FromUnixTimeMilliseconds(inbox.createdTime).LocalDateTime.ToString("dd/MM/yyyy HH:mm");
        unread.SetActive(!inbox.read);
        gameObject.SetActive(true);
    }
}
