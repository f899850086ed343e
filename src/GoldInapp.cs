/*
 * Keeps the player's gold and crystal balances in DecodeData and logs every change to Firebase
 * Analytics. The check methods compare a saved balance against a cost, and each update overload
 * hands its amount and reason name to Add, which saves the new balance and logs an earn or spend
 * event.
 */
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// The player's gold and crystals: checks, earnings and spending, each logged with its reason.
/// </summary>
public class GoldInapp : Singleton<GoldInapp>
{
    public bool CheckGold(int gold)
    {
        return DecodeData.Get(GAMESTATE.GOLD, 0) >= gold;
    }

    public bool CheckCrystal(int crystal)
    {
        return DecodeData.Get(GAMESTATE.CRYSTAl, 0) >= crystal;
    }

    public void UpdateGold(int gold, CollectGold reason)
    {
        Add(GAMESTATE.GOLD, "gold", gold, reason.ToString());
    }

    /// <summary>
    /// The amount is passed on unchanged, so only its sign, not this overload, decides whether Add
    /// logs an earn or a spend.
    /// </summary>
    public void UpdateGold(int gold, SpendGold reason)
    {
        Add(GAMESTATE.GOLD, "gold", gold, reason.ToString());
    }

    public void UpdateCrystal(int crystal, CollectCrystal reason)
    {
        Add(GAMESTATE.CRYSTAl, "crystal", crystal, reason.ToString());
    }

    public void UpdateCrystal(int crystal, SpendCrystal reason)
    {
        Add(GAMESTATE.CRYSTAl, "crystal", crystal, reason.ToString());
    }

    /// <summary>
    /// A positive value is earned, a negative one spent.
    /// </summary>
    void Add(string key, string currency, int value, string reason)
    {
        // A missing key counts as 0; e.g. a balance of 50 with value -30 saves 20.
        DecodeData.Set(key, DecodeData.Get(key, 0) + value);
        // Zero is logged as earned, and the logged value is the absolute amount, so -30 logs as
        // "30".
        FirebaseAnalytics.LogEvent(value >= 0 ? "earn_virtual_currency" : "spend_virtual_currency",
            new Parameter("virtual_currency_name", currency),
            new Parameter("value", Mathf.Abs(value).ToString()),
            new Parameter("reason", reason));
    }
}
