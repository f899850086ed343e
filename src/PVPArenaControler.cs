using UnityEngine;

/// <summary>
/// The player's arena run, kept in the saved values: joining costs crystals and starts a run with
/// no win and MaxHeart hearts; the run is won at MaxWin wins and lost when no heart is left. The
/// reward grows with the wins.
/// </summary>
public class PVPArenaControler
{
    public const int MaxWin = 10;
    public const int MaxHeart = 3;
    const int JoinCost = 10;
    const string KEY_JOINED = "ArenaJoined", KEY_WIN = "ArenaWin", KEY_HEART = "ArenaHeart";

    static readonly ArenaReward[] rewards =
    {
        new ArenaReward(BonusType.Gold, 500),
        new ArenaReward(BonusType.Gold, 1000),
        new ArenaReward(BonusType.Gold, 1500),
        new ArenaReward(BonusType.Gold, 2000),
        new ArenaReward(BonusType.Gold, 3000),
        new ArenaReward(BonusType.Gold, 4000),
        new ArenaReward(BonusType.Crystal, 5),
        new ArenaReward(BonusType.Crystal, 8),
        new ArenaReward(BonusType.Crystal, 10),
        new ArenaReward(BonusType.Crystal, 15),
        new ArenaReward(BonusType.Crystal, 20)
    };

    public static int GetJoinCost()
    {
        return JoinCost;
    }

    public static ArenaReward GetReward(int wins)
    {
        return rewards[Mathf.Clamp(wins, 0, MaxWin)];
    }

    public ArenaState GetCurrentState()
    {
        if (PlayerPrefs.GetInt(KEY_JOINED, 0) == 0)
            return ArenaState.NoSign;
        if (GetTotalWin() >= MaxWin)
            return ArenaState.WinFinish;
        if (GetRemainHeart() <= 0)
            return ArenaState.LoseFinish;
        return ArenaState.InProgess;
    }

    /// <summary>
    /// Takes the join cost from the crystals and starts a new run; false, with nothing taken, when
    /// the crystals are too few.
    /// </summary>
    public bool JoinArena()
    {
        int crystal = DecodeData.Get(GAMESTATE.CRYSTAl, 0);
        if (crystal < JoinCost)
            return false;
        DecodeData.Set(GAMESTATE.CRYSTAl, crystal - JoinCost);
        PlayerPrefs.SetInt(KEY_JOINED, 1);
        PlayerPrefs.SetInt(KEY_WIN, 0);
        PlayerPrefs.SetInt(KEY_HEART, MaxHeart);
        return true;
    }

    public int GetTotalWin()
    {
        return PlayerPrefs.GetInt(KEY_WIN, 0);
    }

    public int GetRemainHeart()
    {
        return PlayerPrefs.GetInt(KEY_HEART, MaxHeart);
    }

    public ArenaReward GetCurrentReward()
    {
        return GetReward(GetTotalWin());
    }

    public void ResetArena()
    {
        PlayerPrefs.DeleteKey(KEY_JOINED);
        PlayerPrefs.DeleteKey(KEY_WIN);
        PlayerPrefs.DeleteKey(KEY_HEART);
    }
}
