using UnityEngine;

/// <summary>
/// The player's gold and crystals, kept as encoded saved values.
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

    /// <summary>
    /// Adds gold (a negative value spends it); the source names where it came from.
    /// </summary>
    public void UpdateGold(int gold, CollectGold source)
    {
        AddGold(gold);
    }

    public void UpdateGold(int gold, SpendGold source)
    {
        AddGold(gold);
    }

    public void UpdateCrystal(int crystal, CollectCrystal source)
    {
        AddCrystal(crystal);
    }

    public void UpdateCrystal(int crystal, SpendCrystal source)
    {
        AddCrystal(crystal);
    }

    void AddGold(int gold)
    {
        DecodeData.Set(GAMESTATE.GOLD, DecodeData.Get(GAMESTATE.GOLD, 0) + gold);
    }

    void AddCrystal(int crystal)
    {
        DecodeData.Set(GAMESTATE.CRYSTAl, DecodeData.Get(GAMESTATE.CRYSTAl, 0) + crystal);
    }
}
