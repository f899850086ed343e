using System;
using UnityEngine;

/// <summary>
/// Loads the campaign's level design table.
/// </summary>
public class LoadLevelDesign : MonoBehaviour
{
    public event Action LoadDoneEvent;

    LitJson.JsonData levels;

    void Start()
    {
        levels = WeekyQuestManager.loadData("01 QuarelixJson/LevelDesign");
        if (LoadDoneEvent != null)
            LoadDoneEvent();
    }
}
