/// <summary>
/// The world boss being fought: its hp now and at the start, shared across sessions.
/// </summary>
public class BossWorldInfo
{
    public long currHp;
    public long startHp;
}
