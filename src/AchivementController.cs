/*
 * Fills the achievement list from flat tables supplied by AchivermentManager. Each achievement
 * takes six consecutive entries, one per level. Awake caches ids, titles, crystal rewards, targets
 * and the per-achievement progress in perform, then runs UpdateData. UpdateData reads each
 * achievement's claimed level from PlayerPrefs under its first id and pushes the matching entry to
 * the AchivementModel at the same index. AchivementModel calls UpdateData again after a reward is
 * claimed.
 */
using UnityEngine;
using UnityEngine.UI;
public class AchivementController : Singleton<AchivementController> {

	public RectTransform rectContent;
	public AchivementModel[] listAchivement;
	public Sprite[] sprBgDialog;

	object[] ids,crystal, titles,maxNum;

	int[] perform;

	void Awake(){

		crystal = Singleton<AchivermentManager>.Instance.GetGoldSuccess().ToArray();
        titles = Singleton<AchivermentManager>.Instance.GetContent().ToArray();
        ids = Singleton<AchivermentManager>.Instance.GetIds().ToArray();
		maxNum = Singleton<AchivermentManager>.Instance.GetNumMax().ToArray ();

        perform = Singleton<AchivermentManager>.Instance.DataPerform();

        Singleton<AchivermentManager>.Instance.UpdateOwnDrone();
        Singleton<AchivermentManager>.Instance.UpdateOwnSkin();

        UpdateData();
        float ratioCanvas = (float)Screen.height / (float)Screen.width;

        // Screens between about 1.8 and 2.16 tall, such as 1080x2160 with a ratio of 2.0, get the
        // content bottom moved by 140.
        if (ratioCanvas > 1.8f && ratioCanvas < 2.16f)
        {
            rectContent.SetBottom(rectContent.GetBottom() - 140);

        }
	}

    void OnEnable(){
        Singleton<AchivermentManager>.Instance.UpdateData();
    }

    public void UpdateData()
    {
        // Six entries per achievement, so 60 ids give 10 achievements.
        int numAchivement = ids.Length / 6;
        Debug.Log(numAchivement);
        for (int i = 0; i < numAchivement; i++)
        {
            int levelAchivement = PlayerPrefs.GetInt(ids[i * 6].ToString(), 0);
			// Level 6 means every level has been claimed, so the row shows the last entry, at
			// index i*6+5.
			if(levelAchivement == 6) {
				listAchivement [i].SetUpFull (titles [i*6 + levelAchivement -1].ToString (),System.Convert.ToInt32(maxNum [i*6 + levelAchivement -1]));
				continue;
			}
            // Otherwise the next target is entry i*6+level. For example, achievement 2 at level 1
            // reads index 13.
            int target = System.Convert.ToInt32(maxNum[i * 6 + levelAchivement]);
            bool success = false;
            Debug.Log("perform[i]:" + perform[i]);
            Debug.Log("tmpNum" + target);
            if (perform[i] >= target)
            {
                success = true;
            }
            else if (perform[i] <= -1)       //Riêng 3 nhiệm vụ: thắng boss với tất cả nhân vật
            {
                // A negative perform marks a boss goal. It is met once the StarBoss value stored
                // under target*4 reaches -perform. For example, perform -3 with target 2 reads
                // "StarBoss8" and needs at least 3.
                int starBoss = PlayerPrefs.GetInt("StarBoss" + target * 4);
                if (starBoss >= perform[i] * -1)
                {
                    success = true;
                }
            }
                // Sends the entry for the current level, along with the success flag worked out
                // above.
                listAchivement[i].SetUpData(i, ids[i * 6].ToString(), int.Parse(crystal[i * 6 + levelAchivement].ToString()), titles[i * 6 + levelAchivement].ToString(), perform[i], System.Convert.ToInt32(maxNum[i * 6 + levelAchivement]), levelAchivement, success);

        }
    }

}
