using UnityEngine;

/// <summary>
/// The upgrade scene; currentIndexMini is the drone shown, counted from 0.
/// </summary>
public class UIUpgradeShip : MonoBehaviour
{
    public static UIUpgradeShip instance;

    /// <summary>
    /// The drones' name keys, by drone counted from 0.
    /// </summary>
    public static readonly string[] listNameMini = { "txt_drone_1", "txt_drone_2", "txt_drone_3", "txt_drone_4", "txt_drone_5", "txt_drone_6", "txt_drone_7", "txt_drone_8" };

    public int currentIndexMini;

    void Awake()
    {
        instance = this;
    }
}
