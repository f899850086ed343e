using UnityEngine;

/// <summary>
/// Builds the endless run's stages; a saved run goes on from its milestone stage.
/// </summary>
public class EndlessLevelGenerator : MonoBehaviour
{
    public static int GetSaveMileStone
    {
        get { return PlayerPrefs.GetInt("SaveMileStone", 1); }
    }
}
