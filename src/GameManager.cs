using UnityEngine;

/// <summary>
/// The battle scene's mode flags, lives and state.
/// </summary>
public class GameManager : SingletonGame<GameManager>
{
    public enum State
    {
        Playing,
        WaitWin,
        Reward,
        GameOver,
        WinMulti,
        LoseMulti,
        Win4Pvp,
        Lose4PvP
    }

    public static int levelScene;
    public static State state;

    public GameHud hud;
    public int startShip, endlessLife, countMove;
    public bool isCampaign, endless, bossCampaign, multiPlayer, fourPvP, isEvent;
    float superSlowEnd;

    public GamePlayMode GetGameMode()
    {
        if (multiPlayer || fourPvP)
            return GamePlayMode.PVP;
        if (endless)
            return GamePlayMode.Endless;
        if (bossCampaign)
            return GamePlayMode.BossCampaign;
        return isEvent ? GamePlayMode.Event : GamePlayMode.Campaign;
    }

    public void LoseLife()
    {
        endlessLife--;
    }

    public void SaveLife()
    {
        PlayerPrefs.SetInt("endlessLife", endlessLife);
    }

    /// <summary>
    /// Enemies and their bullets move slowly until the time has passed.
    /// </summary>
    public void SuperSlowAll(float time)
    {
        superSlowEnd = Time.time + time;
    }

    public MGBossController clanBossController;
}
