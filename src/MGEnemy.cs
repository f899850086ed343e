/// <summary>
/// An enemy made by a spawner. Its death near the spawner's cap gives the spawner its death
/// penalty.
/// </summary>
public class MGEnemy : Enemy
{
    public MGSpawner parentSpawner;

    public override void CheckDie()
    {
        if (health <= 0 && canDie && parentSpawner != null)
            parentSpawner.ApplyDeathPenalty();
        base.CheckDie();
    }
}
