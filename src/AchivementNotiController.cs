using UnityEngine;

public class AchivementNotiController : Singleton<AchivementNotiController> {

	public GameObject noti;

    public bool isActiveNoti;

    // Use this for initialization
    void Start ()
    {
        Singleton<AchivermentManager>.Instance.UpdateCampaignStar();
        // Uses the same six-entries-per-achievement layout as AchivementController.
        object[] maxNum = Singleton<AchivermentManager>.Instance.GetNumMax().ToArray();
        int[] perform = Singleton<AchivermentManager>.Instance.DataPerform();
        object[] ids = Singleton<AchivermentManager>.Instance.GetIds().ToArray();

        // Stops at the first achievement with a claimable level. Fully claimed ones, at level 6,
        // are skipped.
        for (int i = 0; i < SyncDataUtil.MAX_ACHIVEMENT; i++)
        {
            int levelAchivement = PlayerPrefs.GetInt(ids[i * 6].ToString(), 0);
            if (levelAchivement < 6)
            {
                int target = System.Convert.ToInt32(maxNum[i * 6 + levelAchivement]);
                bool success = false;
                if (perform[i] >= target)
                {
                    success = true;
                }
                else if (perform[i] <= -1)       //Riêng 3 nhiệm vụ: thắng boss với tất cả nhân vật
                {
                    int starBoss = 0;
                    // Unlike AchivementController, a target of 18 or more reads the key for
                    // (target + 1) * 4. For example, 18 reads "StarBoss76".
                    if (target >= 18) //Thể hiện nhiệm vụ đạt được và hiển thị ra 100%
                    {
                        starBoss = PlayerPrefs.GetInt("StarBoss" + (target + 1) * 4);
                    }
                    else
                        starBoss = PlayerPrefs.GetInt("StarBoss" + target * 4);
                    if (starBoss >= perform[i] * -1)
                    {
                        success = true;
                    }
                }
                if (success)
                {
                    noti.SetActive(true);
                    isActiveNoti = true;
                    break;
                }
            }
               
        }
    }

}
