using UnityEngine;

/// <summary>
/// The home screen.
/// </summary>
public class HomeController : Singleton<HomeController>
{
    public GameObject avatar;

    public void CheckShowAvatar(bool isShow)
    {
        avatar.SetActive(isShow);
    }
}
