using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Facebook login and events; the player stays logged out until a login.
/// </summary>
public class FBManager : SingletonGame<FBManager>
{
    public void PutEventFB(string eventName, float value, Dictionary<string, object> parameters)
    {
        FB.LogAppEvent(eventName, value, parameters);
    }
}
