using Firebase.Analytics;

/// <summary>
/// Adds gold and crystals to the saved balances and reports where they came from.
/// </summary>
public class GoldInapp : Singleton<GoldInapp>
{
    public void UpdateGold(int gold, CollectGold from)
    {
        DecodeData.Set(GAMESTATE.GOLD, DecodeData.Get(GAMESTATE.GOLD, 0) + gold);
        FirebaseAnalytics.LogEvent("collect_gold", new Parameter(from.ToString(), gold.ToString()));
    }

    public void UpdateCrystal(int crystal, CollectCrystal from)
    {
        DecodeData.Set(GAMESTATE.CRYSTAl, DecodeData.Get(GAMESTATE.CRYSTAl, 0) + crystal);
        FirebaseAnalytics.LogEvent("collect_crystal", new Parameter(from.ToString(), crystal.ToString()));
    }
}
