using UnityEngine;

/// <summary>
/// Runs the level's waves; currentWave counts them from 1.
/// </summary>
public class LevelManager : SingletonGame<LevelManager>
{
    public int currentWave = 1;

    public int GetWave()
    {
        return currentWave;
    }
}
