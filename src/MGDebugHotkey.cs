using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The debug panel; txtDeaths counts the deaths of a ship that cannot die.
/// </summary>
public class MGDebugHotkey : MonoBehaviour
{
    public static MGDebugHotkey instance;
    public Text txtDeaths;

    void Awake()
    {
        instance = this;
    }
}
