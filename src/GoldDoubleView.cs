/*
 * Animates an end-of-game gold label counting up to double a base amount over 1.5 seconds.
 * OnEnable seeds the shown value from GameManager.goldMake, halved when the x2Gold preference is
 * 1. RunDouble or AutoRunDouble then set the base, X2Gold starts the run, and Update advances it
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldDoubleView : Singleton<GoldDoubleView> {
    float gold;
    int goldTmp;
    float sec;
    bool run;
    public GameObject effX2Gold;
    public Text txtGold;
    public bool isEndless = false;

    void OnEnable() {

        if (PlayerPrefs.GetInt("x2Gold") == 1) {
            goldTmp = GameManager.goldMake / 2;
            gold = goldTmp;
        }
        else {
            gold = GameManager.goldMake;
        }

        if (isEndless){
            txtGold.text = gold.ToString("n0");
        }
    }

    public void RunDouble() {
        goldTmp = GameManager.goldMake;
        gold = goldTmp;
        X2Gold();
    }

    public void AutoRunDouble()
    {
        goldTmp = GameManager.goldMake / 2;
        gold = goldTmp;
        X2Gold();
    }

    public void X2Gold() {
        if (effX2Gold != null) effX2Gold.gameObject.SetActive(true);
        run = true;
        sec = 0;
    }

    void Update() {
        if (run)
        {
            sec += Time.deltaTime;
            // Adding goldTmp / 1.5 per second for 1.5 seconds adds one goldTmp, so 1000 counts up
            // to about 2000; the final step then shows exactly 2 × goldTmp, which absorbs
            // frame-time rounding.
            gold = gold + Time.deltaTime * (goldTmp / 1.5f);
            txtGold.text = ((int)gold).ToString("n0");
            if (sec >= 1.5f)
            {
                goldTmp = 2 * goldTmp;
                txtGold.text = goldTmp.ToString("n0");

                run = false;
            }
        }
    }

}
