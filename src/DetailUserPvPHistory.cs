using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player's row in the PvP history detail: name, combat power, country, best ship and whether
/// the player won.
/// </summary>
public class DetailUserPvPHistory : MonoBehaviour
{
    public GameObject winMark;
    public GameObject loseMark;
    public Text txtName;
    public Text txtCp;
    public Text txtCountry;
    public Image imgShip;
    public Sprite[] spaceShips;

    public void Show(bool win, string id, string name, int cp, string countryCode, int bestSpaceShip)
    {
        winMark.SetActive(win);
        loseMark.SetActive(!win);
        txtName.text = string.IsNullOrEmpty(name) ? id : name;
        txtCp.text = cp.ToString("N0");
        txtCountry.text = countryCode;
        if (bestSpaceShip >= 1 && bestSpaceShip <= spaceShips.Length)
            imgShip.sprite = spaceShips[bestSpaceShip - 1];
    }
}
