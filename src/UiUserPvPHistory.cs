using System.Collections.Generic;
using BraroTo.Data;
using TordeFen;
using UnityEngine.UI;

/// <summary>
/// A player's PvP matches: the player's name and how many matches the list holds.
/// </summary>
public class UiUserPvPHistory : SingletonPopup<UiUserPvPHistory>
{
    public Text txtName;
    public Text txtCount;

    public void Show(List<PvPUserHistory> histories, User user)
    {
        txtName.text = user.n;
        txtCount.text = histories.Count.ToString();
        Show();
    }
}
