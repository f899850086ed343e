using TordeFen;

/// <summary>
/// The account popup of the player's own profile.
/// </summary>
public class DialogAccount : SingletonPopup<DialogAccount>
{
}
