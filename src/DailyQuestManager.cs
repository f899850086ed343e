using UnityEngine;

/// <summary>
/// Progress of today's daily quests: one quest per TypeDailyQuest, its id and count saved in PlayerPrefs.
/// </summary>
public class DailyQuestManager : MonoBehaviour
{
    /// <summary>
    /// Adds value to the count of the quest of this type, only while that quest is today's.
    /// </summary>
    public static void UpdateData(int value, TypeDailyQuest type, int questId)
    {
        if (PlayerPrefs.GetInt("DailyQuest" + type, 0) != questId)
            return;
        PlayerPrefs.SetInt("DailyValue" + type, PlayerPrefs.GetInt("DailyValue" + type, 0) + value);
    }

    public static bool isGoVideo;
}
