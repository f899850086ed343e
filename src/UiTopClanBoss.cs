using System.Collections.Generic;
using TordeFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard popup that fills its preset rows from a list of records.
/// </summary>
public class UiTopClanBoss : SingletonPopup<UiTopClanBoss>
{
    public Button btnClose;
    public List<TopClanBoss> listUser = new List<TopClanBoss>();

    void Start()
    {
        btnClose.onClick.AddListener(Close);
    }

    /// <summary>
    /// Rows beyond listUser.Count raise an exception that is swallowed, so extra records are
    /// dropped. Rows left from a longer earlier list are hidden first.
    /// </summary>
    public void Show(List<TopClanBossRecord> list)
    {
        int countRank = list.Count;
        for (int i = 0; i < listUser.Count; i++)
            listUser[i].gameObject.SetActive(false);
        try
        {
            for (int i = 0; i < countRank ; i++)
            {
                listUser[i].gameObject.SetActive(true);
                listUser[i].Show(list[i], i);
            }
        }
        catch(System.Exception)
        {
        }

        Show();
    }

    public void Close()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide();
    }
}
