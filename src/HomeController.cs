using UnityEngine.UI;

/// <summary>
/// The home screen; its avatar shows the player's picture.
/// </summary>
public class HomeController : Singleton<HomeController>
{
    public Image imgAvatar;
}
