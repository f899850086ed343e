/// <summary>
/// The battle's level: the wave being played.
/// </summary>
public class LevelManager : SingletonGame<LevelManager>
{
    public int wave;

    public int GetWave()
    {
        return wave;
    }

    /// <summary>
    /// Starts a game whose waves never end.
    /// </summary>
    public void StartEndless()
    {
        GameManager.Instance.endless = true;
        GameManager.state = GameManager.State.Playing;
    }
}
