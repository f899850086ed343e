using System;
using TordeFen;

/// <summary>
/// Waiting popup shown while a server call is on its way.
/// </summary>
public class UIWating : SingletonPopup<UIWating>
{
    /// <summary>
    /// Hides the popup and tells the call's failure in a notice.
    /// </summary>
    public void Hide(string message, Action onClose, string title)
    {
        Hide(() => SingletonPopup<DialogConfirm>.Instance.Show(message, null, onClose, title));
    }
}
