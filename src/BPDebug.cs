using UnityEngine;

/// <summary>
/// Debug messages of the service wrappers; errors go to the error log.
/// </summary>
public static class BPDebug
{
    public static void LogMessage(string message, bool isError = false)
    {
        if (isError)
        {
            Debug.LogError(message);
        }
        else
        {
            Debug.Log(message);
        }
    }
}
