using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Facebook login and events; the player stays logged out until a login.
/// </summary>
public class FBManager : SingletonGame<FBManager>
{
    /// <summary>
    /// Logs in to Facebook; a login takes the account's id as the player's id. The callback tells
    /// whether the player is logged in.
    /// </summary>
    public void OnLoginClick(System.Action<bool> callback)
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
        {
            if (FB.IsLoggedIn)
            {
                GAMESTATE.user_id = result.AccessToken.UserId;
                PlayerPrefs.SetString("currentID", GAMESTATE.user_id);
            }
            callback(FB.IsLoggedIn);
        });
    }

    public void PutEventFB(string eventName, float value, Dictionary<string, object> parameters)
    {
        FB.LogAppEvent(eventName, value, parameters);
    }
}
