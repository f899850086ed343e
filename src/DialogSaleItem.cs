using TordeFen;

/// <summary>
/// The sale popup that may hold shop buttons; a purchase from inside it closes it.
/// </summary>
public class DialogSaleItem : SingletonPopup<DialogSaleItem>
{
}
