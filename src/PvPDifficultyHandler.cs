/// <summary>
/// The waves from which a PvP battle lets enemies dive (galaga), blow up and jump at the player.
/// </summary>
[System.Serializable]
public class PvPDifficultyHandler
{
    public int galagaWave = 5, exploseWave = 8, moveToPlayerWave = 3;

    public bool IsEnemyGalagaEnable(int wave)
    {
        return wave >= galagaWave;
    }

    public bool IsEnemyExploseEnable(int wave)
    {
        return wave >= exploseWave;
    }

    public bool IsEnemyMoveToPlayerEnable(int wave)
    {
        return wave >= moveToPlayerWave;
    }
}
