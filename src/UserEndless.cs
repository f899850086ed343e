/// <summary>
/// One player of the endless leaderboard: best wave, the seconds it took and the country.
/// </summary>
public class UserEndless
{
    public string id { get; set; }
    public string name { get; set; }
    public int hightWave { get; set; }
    public int Second { get; set; }
    public string idCountry { get; set; }
}
