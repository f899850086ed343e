using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Loads the daily quest table; quest ids count from 1, so quest id n is listDailyQuest[n - 1].
/// </summary>
public class LoadDataJson : MonoBehaviour
{
    public static LoadDataJson instance;

    public List<DailyQuest> listDailyQuest;

    public event Action LoadDoneEvent;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        listDailyQuest = JsonMapper.ToObject<List<DailyQuest>>(((TextAsset)Resources.Load("01 QuarelixJson/DailyQuest")).text);
        if (LoadDoneEvent != null)
            LoadDoneEvent();
    }
}
