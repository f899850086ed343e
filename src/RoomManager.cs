using Localization;
using TordeFen;
using UnityEngine;

/// <summary>
/// The PvP rooms the player plays in.
/// </summary>
public class RoomManager
{
    /// <summary>
    /// False, after telling the player to check the connection, when no network is reachable.
    /// </summary>
    public static bool CheckConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            SingletonPopup<DialogConfirm>.Instance.Show(LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_check_internet));
            return false;
        }
        return true;
    }

    public static float impactHPOnWinPercentage;

    public static CPRange CalcCPRange()
    {
        return ItemManager.activeTourCP;
    }
}
