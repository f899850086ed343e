using TordeFen;
using UnityEngine.UI;

/// <summary>
/// Writes a mail to another player: opens addressed to that player's name and id.
/// </summary>
public class PopupSentMail : SingletonPopup<PopupSentMail>
{
    public Text txtReceiver;
    string receiverId;

    public void Show(string receiverName, string receiverId)
    {
        this.receiverId = receiverId;
        txtReceiver.text = receiverName;
        Show();
    }
}
