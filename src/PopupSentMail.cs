using Clan;
using TordeFen;
using UnityEngine.UI;

/// <summary>
/// Writes a mail to another player: opens addressed to that player's name and id, and sends the
/// title and content written in it.
/// </summary>
public class PopupSentMail : SingletonPopup<PopupSentMail>
{
    public Text txtReceiver;
    public InputField inputTitle;
    public InputField inputContent;
    public Button btnSend;
    string receiverId;

    void Start()
    {
        btnSend.onClick.AddListener(Send);
    }

    public void Show(string receiverName, string receiverId)
    {
        this.receiverId = receiverId;
        txtReceiver.text = receiverName;
        Show();
    }

    void Send()
    {
        Inbox inbox = new Inbox();
        inbox.senderId = GAMESTATE.user_id;
        inbox.senderName = GAMESTATE.name;
        inbox.receiverId = receiverId;
        inbox.title = inputTitle.text;
        inbox.content = inputContent.text;
        UIWating.Instance.Show();
        DungRequestBehaviour.mSendInbox.Request(inbox, r =>
        {
            UIWating.Instance.Hide();
            Hide();
        }, e => UIWating.Instance.Hide(e));
    }
}
