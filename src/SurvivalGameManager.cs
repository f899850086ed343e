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
}
