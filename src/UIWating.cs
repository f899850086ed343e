using TordeFen;

/// <summary>
/// The waiting popup shown while a server call is on its way.
/// </summary>
public class UIWating : SingletonPopup<UIWating>
{
    /// <summary>
    /// Hides, then tells the player the message.
    /// </summary>
    public void Hide(string message)
    {
        Hide(() => SingletonPopup<DialogConfirm>.Instance.Show(message));
    }
}
