/// <summary>
/// The outcome of a store purchase: paid, or failed, and if failed whether the player cancelled.
/// </summary>
public class PurchaseCallBack
{
    public bool success;
    public bool cancel;
}
