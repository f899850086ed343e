using UnityEngine;

/// <summary>
/// Makes the level of a PvP match: the range it is played in and the seed its waves are drawn from.
/// </summary>
public class PvPLevelGenerator : MonoBehaviour
{
    CPRange range;
    int seed;

    public void CreateLevelData(CPRange range)
    {
        this.range = range;
        seed = Random.Range(0, int.MaxValue);
    }
}
