/// <summary>
/// The developers whose debug messages MGDebug shows.
/// </summary>
public enum DevId
{
    Quarelix,
    Hiep,
    Dung,
    Syvaza,
    Thanh
}
