/// <summary>
/// Runs the battle's waves.
/// </summary>
public class LevelManager : SingletonGame<LevelManager>
{
    /// <summary>
    /// Starts a game whose waves never end.
    /// </summary>
    public void StartEndless()
    {
        GameManager.Instance.endless = true;
        GameManager.state = GameManager.State.Playing;
    }
}
