using UnityEngine;

/// <summary>
/// Debug messages tagged with the developer who wrote them; shown in debug builds.
/// </summary>
public static class MGDebug
{
    public static void Log(DevId dev, object message)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("[" + dev + "] " + message);
        }
    }
}
