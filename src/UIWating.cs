using System;
using TordeFen;

/// <summary>
/// The waiting popup shown while a server call is on its way.
/// </summary>
public class UIWating : SingletonPopup<UIWating>
{
    /// <summary>
    /// Hides, then tells the player the message, if there is one, in a notice under the title.
    /// </summary>
    public void Hide(string message, Action onClose = null, string title = "")
    {
        Hide(() =>
        {
            if (!string.IsNullOrEmpty(message))
                SingletonPopup<DialogConfirm>.Instance.Show(message, null, onClose, title);
        });
    }
}
