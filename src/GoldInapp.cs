using Firebase.Analytics;

/// <summary>
/// The player's gold and crystal balances (saved through DecodeData); every change is logged with its source.
/// </summary>
public class GoldInapp : Singleton<GoldInapp>
{
    public void UpdateGold(int value, CollectGold collect)
    {
        DecodeData.Set(GAMESTATE.GOLD, DecodeData.Get(GAMESTATE.GOLD) + value);
        FirebaseAnalytics.LogEvent("collect_gold", new Parameter("source", collect.ToString()), new Parameter("value", value.ToString()));
    }

    public void UpdateCrystal(int value, CollectCrystal collect)
    {
        DecodeData.Set(GAMESTATE.CRYSTAl, DecodeData.Get(GAMESTATE.CRYSTAl) + value);
        FirebaseAnalytics.LogEvent("collect_crystal", new Parameter("source", collect.ToString()), new Parameter("value", value.ToString()));
    }
}
