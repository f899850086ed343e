using System.Collections.Generic;
using BraroTo.Data;
using TordeFen;
using UnityEngine.UI;

/// <summary>
/// A player's PvP matches: the player's name, how many matches the list holds and a row per
/// match, copied from btnMatch, that opens the match's detail.
/// </summary>
public class UiUserPvPHistory : SingletonPopup<UiUserPvPHistory>
{
    public Text txtName;
    public Text txtCount;
    public Button btnMatch;

    List<Button> rows = new List<Button>();

    public void Show(List<PvPUserHistory> histories, User user)
    {
        txtName.text = user.name;
        txtCount.text = histories.Count.ToString();
        foreach (Button row in rows)
            Destroy(row.gameObject);
        rows.Clear();
        foreach (PvPUserHistory history in histories)
        {
            Button row = Instantiate(btnMatch, btnMatch.transform.parent);
            row.gameObject.SetActive(true);
            row.onClick.AddListener(() => SingletonPopup<UiDetailPvPHistory>.Instance.Show(history));
            rows.Add(row);
        }
        Show();
    }
}
