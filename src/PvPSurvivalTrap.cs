/// <summary>
/// Trap record exchanged with the server: an id, a name and a trap id.
/// </summary>
public class PvPSurvivalTrap
{
    public string id { get; set; }
    public string name { get; set; }
    public int trapId { get; set; }
}
