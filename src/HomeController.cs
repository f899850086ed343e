using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home screen; its avatar shows the player's picture.
/// </summary>
public class HomeController : Singleton<HomeController>
{
    public GameObject avatar;
    public Image imgAvatar;

    public void CheckShowAvatar(bool isShow)
    {
        avatar.SetActive(isShow);
    }
}
