using System;
using UnityEngine;

/// <summary>
/// The campaign map; its weekly quest button shows a badge while the quest is available.
/// </summary>
public class UIChooseLevel : MonoBehaviour
{
    public static UIChooseLevel instance;

    public GameObject notiQuest;

    TimeSpan countWaitting;

    void Awake()
    {
        instance = this;
    }

    public void UpdateTime()
    {
        DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
        countWaitting = Singleton<ItemManager>.Instance.ReadTimestamp("TimeWaittingQuest", now) - now;
    }

    public void CheckQuestAvailable()
    {
        ItemManager.isQuestAvaiable = countWaitting.TotalSeconds <= 0;
        notiQuest.SetActive(ItemManager.isQuestAvaiable);
    }
}
