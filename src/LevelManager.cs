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
}
