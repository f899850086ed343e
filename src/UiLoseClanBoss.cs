/*
 * Ends a clan-boss run. Start shows the summed damage and the time, reveals the panel after 0.4 s,
 * and sends the raw damage array through mDameClanBoss. Home asks the shared AdmobManager handler
 * for its next action, then calls InitClanBoss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ObriVan.NetWork;
using TordeFen;
public class UiLoseClanBoss : MonoBehaviour
{
    public Text txtTime;
    public Text txtTotalDame;
    public GameObject Ui;
    public Button Home;

    public TimeController time;

    private void Awake()
    {
        Home.onClick.AddListener(() => { ClickHome(); });
    }

    void Start()
    {
        ShowTotalDame();
        ShowTotalTime();
        StartCoroutine(WaitShowUi());
        // Sends the raw per-entry array; the displayed total is the SumLongArray of that same
        // array.
        DungRequestBehaviour.mDameClanBoss.Request(GameManager.Instance.clanBossController.Multi_GetDamageTaken());
    }

    public void CheckShowAdClickHome()
    {
        // Each call advances the shared handler's grace count or cycle position, which shifts what
        // the next caller of GetNextAdShowAction receives.
        AdShowAction adShowType = TSingleton<AdmobManager>.Instance.handler.GetNextAdShowAction();
        if (adShowType == AdShowAction.AdmobShow)
        {
            Singleton<DungRequestBehaviour>.Instance.InitClanBoss();
        }
        else
        {
            Singleton<DungRequestBehaviour>.Instance.InitClanBoss();
        }
    }
    private void ShowTotalDame()
    {
        txtTotalDame.text = Singleton<DungRequestBehaviour>.Instance.SumLongArray(GameManager.Instance.clanBossController.Multi_GetDamageTaken()).ToString("N0");

    }

    private void ShowTotalTime()
    {
        txtTime.text = time.timebonus.ToString();
    }

    IEnumerator WaitShowUi()
    {
        yield return new WaitForSeconds(0.4f);
        Ui.SetActive(true);
    }
    /// <summary>
    /// InitClanBoss runs once per click, inside CheckShowAdClickHome.
    /// </summary>
    void ClickHome()
    {
        CheckShowAdClickHome();
    }
}
