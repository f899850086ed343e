using UnityEngine.UI;

/// <summary>
/// The home screen's gift buttons.
/// </summary>
public class Giftcontrol : Singleton<Giftcontrol>
{
    public Button btnSubscription;
}
