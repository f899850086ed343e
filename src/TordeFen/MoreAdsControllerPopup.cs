namespace TordeFen
{
    /// <summary>
    /// The popup listing the studio's other apps (cross ads).
    /// </summary>
    public class MoreAdsControllerPopup : SingletonPopup<MoreAdsControllerPopup>
    {
    }
}
