using TordeFen;

/// <summary>
/// The lucky spin popup.
/// </summary>
public class SpinController : SingletonPopup<SpinController>
{
}
