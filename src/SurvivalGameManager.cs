using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game scene manager for survival; starts endless mode.
/// </summary>
public class SurvivalGameManager : GameManager
{
	public override void Start ()
    {
        SingletonGame<LevelManager>.Instance.StartEndless();

    }

    // The first outcome stands: pings that go on after a loss do not turn it into a win.
    public void ShowWinSurvival()
    {
        if (state == State.Playing)
            state = State.WinMulti;
    }

    public void ShowLoseSurvival()
    {
        if (state == State.Playing)
            state = State.LoseMulti;
    }
}
