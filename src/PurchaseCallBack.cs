/// <summary>
/// The outcome of a purchase: success, or a failure that may be the player's cancel.
/// </summary>
public class PurchaseCallBack
{
    public bool success;
    public bool cancel;
}
