using TordeFen;

/// <summary>
/// The waiting popup shown while a server call runs.
/// </summary>
public class UIWating : SingletonPopup<UIWating>
{
    /// <summary>
    /// Hides the popup and shows the player the error the call ended with.
    /// </summary>
    public void Hide(string error)
    {
        Hide();
        DialogConfirm.Instance.Show(error);
    }
}
