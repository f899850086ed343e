using System.Collections.Generic;

/// <summary>
/// Facebook login and events; the player stays logged out until a login.
/// </summary>
public class FBManager : SingletonGame<FBManager>
{
    /// <summary>
    /// The app events logged to Facebook, in order; nothing is sent while logged out.
    /// </summary>
    readonly List<(string name, float value, Dictionary<string, object> parameters)> events = new List<(string, float, Dictionary<string, object>)>();

    public void PutEventFB(string name, float value, Dictionary<string, object> parameters)
    {
        events.Add((name, value, parameters));
    }
}
