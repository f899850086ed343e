using System;
using UnityEngine;

/// <summary>
/// The player's id on the PvP leaderboard.
/// </summary>
public class FiBPvPLeaderBoard
{
    const string KEY_USER_ID = "PvPLeaderBoardUserId";

    /// <summary>
    /// Fills an empty userId with the saved leaderboard id, made at random and saved the first time.
    /// </summary>
    public static void GetOrRandomUserId(ref string userId)
    {
        if (!string.IsNullOrEmpty(userId))
            return;
        userId = PlayerPrefs.GetString(KEY_USER_ID, string.Empty);
        if (string.IsNullOrEmpty(userId))
        {
            userId = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString(KEY_USER_ID, userId);
        }
    }
}
