/*
 * Loads weekly quest definitions from a JSON text resource at scene start into listWeekyQuest,
 * reachable through the static instance that Awake sets. WeekyQuest holds one entry's fields.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class WeekyQuestManager : MonoBehaviour
{
    public static WeekyQuestManager instance;

    public List<WeekyQuest> listWeekyQuest;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        LoadDataWeekyQuest();
    }

    /// <summary>
    /// Returns null when no TextAsset exists at that Resources path, and otherwise the parsed JSON
    /// root.
    /// </summary>
    public static JsonData loadData(string fileName)
    {
        TextAsset asset = (TextAsset)Resources.Load(fileName);
        if (asset != null)
        {
            return JsonMapper.ToObject(asset.text);
        }
        return null;
    }

    void LoadDataWeekyQuest()
    {
        listWeekyQuest = new List<WeekyQuest>();
        // If the resource is missing, jd is null and jd.Count throws; a bad field makes int.Parse
        // throw. Either error is only logged, so the list stays empty or keeps the entries added
        // before the failure.
        try
        {
            JsonData jd = loadData("01 QuarelixJson/WeekyQuest");
            for (int i = 0; i < jd.Count; i++)
            {
                WeekyQuest _weekyQuest = new WeekyQuest();
                _weekyQuest.questID = int.Parse(jd[i]["questID"].ToString());
                _weekyQuest.questName = jd[i]["questName"].ToString();
                _weekyQuest.target = int.Parse(jd[i]["target"].ToString());
                _weekyQuest.reward1 = int.Parse(jd[i]["reward1"].ToString());
                _weekyQuest.reward2 = int.Parse(jd[i]["reward2"].ToString());
                listWeekyQuest.Add(_weekyQuest);
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

}

public class WeekyQuest
{
    public int questID { get; set; }
    public string questName { get; set; }
    public int target { get; set; }
    public int reward1 { get; set; }
    public int reward2 { get; set; }
}
