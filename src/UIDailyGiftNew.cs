using TordeFen;
using UnityEngine;

/// <summary>
/// The daily gift popup, with the in-app offer it leads to.
/// </summary>
public class UIDailyGiftNew : SingletonPopup<UIDailyGiftNew>
{
    public GameObject popupInapp;

    public void ShowPopupInapp()
    {
        popupInapp.SetActive(true);
    }
}
