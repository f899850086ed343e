/*
 * Switches the quest screen between its daily task panel and its achievement panel, swapping
 * button sprites to match. It also sets each tab's notification badge, from DailyQuestManager for
 * daily tasks and from achievement data plus PlayerPrefs for achievements.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class UIQuest : MonoBehaviour
{
    public static UIQuest instance;
    public GridLayoutGroup rectListButton, rectListTop;
    public Button btnDailyTask, btnAchievement;
    public Sprite sprEnable, sprDisable;
    public GameObject panelDailyTask, panelAchievement, notiDailyQuest, notiAchievement;

    public void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        btnDailyTask.onClick.AddListener(ClickDailyTask);
        btnAchievement.onClick.AddListener(ClickAchievement);
        CheckNotiAchievement();
        CheckNotiDailyQuest();
        // On iPad, the tab buttons' grid gets a wider cell size.
        if (ItemManager.isIpad)
        {
            rectListButton.cellSize = new Vector2(494, 97);
        }
    }
    
    void ClickDailyTask()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        panelDailyTask.SetActive(true);
        panelAchievement.SetActive(false);
        btnDailyTask.GetComponent<Image>().sprite = sprEnable;
        btnAchievement.GetComponent<Image>().sprite = sprDisable;
    }

    void ClickAchievement()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        panelDailyTask.SetActive(false);
        panelAchievement.SetActive(true);
        btnAchievement.GetComponent<Image>().sprite = sprEnable;
        btnDailyTask.GetComponent<Image>().sprite = sprDisable;
    }

    public void CheckNotiDailyQuest()
    {
        if (DailyQuestManager.GetNotifiCation())
        {
            notiDailyQuest.SetActive(true);
        }
        else
        {
            notiDailyQuest.SetActive(false);
        }
    }

    /// <summary>
    /// Walks each achievement, whose ids and targets are stored in blocks of six. The claimed tier
    /// count is read from PlayerPrefs, and any achievement at tier 6 or above is skipped. The badge
    /// turns on at the first claimable achievement and the loop stops. If every achievement is
    /// skipped, the badge keeps its previous state.
    /// </summary>
    public void CheckNotiAchievement()
    {
        var _numMax = Singleton<AchivermentManager>.Instance.GetNumMax().ToArray();
        var _performPlayer = Singleton<AchivermentManager>.Instance.DataPerform();
        var _ids = Singleton<AchivermentManager>.Instance.GetIds().ToArray();
        for (int i = 0; i < SyncDataUtil.MAX_ACHIVEMENT; i++)
        {
            var _level = PlayerPrefs.GetInt(_ids[i * 6].ToString(), 0);
            if (_level < 6)
            {
                // Picks the target for the next unclaimed tier. For example, achievement 2 at tier
                // 1 reads numMax[13].
                var target = Convert.ToInt32(_numMax[i * 6 + _level]);
                var _isClaimable = false;
                if (_performPlayer[i] >= target)
                {
                    _isClaimable = true;
                }
                else if (_performPlayer[i] <= -1)
                {
                    var _star = PlayerPrefs.GetInt("StarBoss" + (target * 4), 0);
                    if (_star >= _performPlayer[i] * -1) _isClaimable = true;
                }
                if (_isClaimable == true)
                {
                    notiAchievement.SetActive(true);
                    break;
                }
                else notiAchievement.SetActive(false);
            }
        }
    }
}
