/// <summary>
/// Counts the spawned enemies that move with BossMove and are still in play.
/// </summary>
public class SpawnEnemy
{
    public static int count;
}
