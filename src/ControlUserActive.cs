/*
 * Polls for ranked name-and-score records and shows them in a fixed pool of row views. Polling
 * starts five seconds after Start and repeats ten seconds after each reply. A failed request hides
 * every row before the retry is scheduled, while a successful one fills rows in order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControlUserActive : MonoBehaviour
{
    public List<ViewUserActive> listActive = new List<ViewUserActive>();

    void Start()
    {
        Invoke("SetUserActive", 5);
    }

    private void SetUserActive()
    {
        Debug.Log("ready user active");
        DungRequestBehaviour.mReadUserActive.Request(HandleResult, ErrorExits);
    }

    void ErrorExits(bool er)
    {
        Clear();
        Invoke("SetUserActive", 10);
    }

    void HandleResult(List<TopClanBossRecord> result)
    {
        // The next poll is scheduled before the rows are filled, so an exception thrown while
        // showing the rows does not stop polling.
        Invoke("SetUserActive", 10);
        ShowListUserActive(result);
    }

    void Clear()
    {
        int lengthList = listActive.Count;
        for (int i = 0; i < lengthList; i++)
        {
            listActive[i].gameObject.SetActive(false);
        }
    }

    void ShowListUserActive(List<TopClanBossRecord> topClanBosses)
    {
        int lengthList = listActive.Count;
        int recordCount = topClanBosses.Count;

        for (int i = 0; i < lengthList; i++)
        {
            // Example: with five rows and three records, rows 0 to 2 show the records and rows 3
            // and 4 are hidden; records past the row count are never shown.
            if (i < recordCount)
            {
                Debug.Log("name" + topClanBosses[i].name);
                listActive[i].gameObject.SetActive(true);
                listActive[i].Show(topClanBosses[i].name, topClanBosses[i].score);
            }
            else
            {
                listActive[i].gameObject.SetActive(false);
            }
        }
    }
}


public class ViewUserActive : MonoBehaviour
{

    public Text txtName;
    public Text txtScore;
    long Score;
    bool runCount;

    public void Show(string name, long score)
    {
        Debug.Log(name);
        txtName.text = name;
        txtScore.text = score.ToString("N0");
    }


}
