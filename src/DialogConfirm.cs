using TordeFen;
using UnityEngine.UI;

/// <summary>
/// The message popup: shows a text on top until it is closed.
/// </summary>
public class DialogConfirm : SingletonPopup<DialogConfirm>
{
    public Text txtMessage;

    public void Show(string message)
    {
        txtMessage.text = message;
        Show();
    }
}
