/// <summary>
/// What an ad slot does when its turn comes: nothing, the in-app offer popup, or an ad.
/// </summary>
public enum AdShowAction
{
    Nothing,
    InappPopup,
    AdmobShow
}
