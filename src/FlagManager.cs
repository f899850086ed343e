using UnityEngine;

/// <summary>
/// Country flags of the players.
/// </summary>
public class FlagManager : TSingleton<FlagManager>
{
    /// <summary>
    /// Looks the player's country up at the country-by-IP address; none is saved on a first run,
    /// and no such service is reachable in this build.
    /// </summary>
    public void LoadData(string url)
    {
    }
    public Sprite[] flags = new Sprite[0];

    /// <summary>
    /// The flag sprite named after the country code, or null for an unknown country.
    /// </summary>
    public Sprite GetCountryFlag(string idCountry)
    {
        return System.Array.Find(flags, f => f.name == idCountry);
    }
}
