using UnityEngine;

/// <summary>
/// The level's booster dialog; check tells it to check the chosen boosters when the level opens.
/// </summary>
public class DialogItemManager : MonoBehaviour
{
    public static bool check;
}
