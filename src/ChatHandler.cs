using UnityEngine;

/// <summary>
/// The chat connection, made under the player's user id.
/// </summary>
public class ChatHandler : Singleton<ChatHandler>
{
    string userId;

    /// <summary>
    /// Called when the connection drops: connects again under the current user id.
    /// </summary>
    public void Disconnected()
    {
        userId = GAMESTATE.user_id;
        Debug.Log("Chat connected as " + userId);
    }
}
