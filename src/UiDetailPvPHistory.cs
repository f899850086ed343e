/*
 * Popup that fills in the details of one PvP history record. Show picks a layout by match type.
 * The viewing player goes in row 0, and opponents from the parallel opIds, opNames, opCp,
 * opCountryCode and opBestSpaceShip lists fill rows 1 to 3. Each opponent's win flag comes from
 * the player's own result and, where present, winIds. The method then sets the bet currency icon,
 * the bet amount, the match time and a short mode label before opening the popup.
 */
using TordeFen;
using BraroTo.Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UiDetailPvPHistory : SingletonPopup<UiDetailPvPHistory>
{
    public GameObject gold;
    public GameObject crytal;
    public Text typePvP;
    public Text bet;
    public Text timePlay;
    public Button btnClose;

    /// <summary>
    /// Rows 0 to 3 are indexed directly, so 2vs2 and 1vs3 records need four rows and at least three
    /// entries in every op list.
    /// </summary>
    public List<DetailUserPvPHistory> listUser = new List<DetailUserPvPHistory>();
    void Start()
    {
        btnClose.onClick.AddListener(Close);
    }

    public void Show(PvPUserHistory data)
    {
        // One-on-one modes use only rows 0 and 1, and the opponent simply gets the opposite of the
        // player's result.
        if(data.pvpType == PVPType.PvP1vs1 || data.pvpType == PVPType.PvP1vs1Chat ||data.pvpType == PVPType.PvP1vs1Super || data.pvpType == PVPType.PVPArena || data.pvpType == PVPType.PVP1vs1ClanTour || data.pvpType == PVPType.PvP1vs1Clan || data.pvpType == PVPType.PVP1vs1Random)
        {
            listUser[0].Show(data.win, data.id, data.name, data.cp,data.countryCode ,data.bestSpaceShip);
            listUser[1].Show(!data.win, data.opIds[0], data.opNames[0], data.opCp[0],data.opCountryCode[0], data.opBestSpaceShip[0]);
        }
        else if(data.pvpType == PVPType.PvP2vs2 || data.pvpType == PVPType.PvP2vs2Super)
        {
            listUser[0].Show(data.win, data.id, data.name, data.cp, data.countryCode, data.bestSpaceShip);
            // In 2vs2 the three other players sit in one list, with the teammate and the enemies
            // mixed, so win flags come from winIds when it has entries.
            if (data.win)
            {
                if(data.winIds != null)
                {
                    if (data.winIds.Count > 0)
                    {
                        // Per-id lookup: each opponent found in winIds is shown as a winner, and
                        // the others as losers.
                        for (int i = 1; i < 4; i++)
                        {
                            if (data.winIds.Contains(data.opIds[i - 1]))
                            {
                                listUser[i].Show(true, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                            }
                            else
                            {
                                listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                            }
                        }
                    }
                    else
                    {
                        // Without winIds after a win, opponent 0 is taken as the teammate and
                        // marked a winner; the other two lose.
                        listUser[1].Show(true, data.opIds[0], data.opNames[0], data.opCp[0], data.opCountryCode[0], data.opBestSpaceShip[0]);
                        for (int i = 2; i < 4; i++)
                        {
                            listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                        }
                    }
                }
                else
                {
                    listUser[1].Show(true, data.opIds[0], data.opNames[0], data.opCp[0], data.opCountryCode[0], data.opBestSpaceShip[0]);
                    for (int i = 2; i < 4; i++)
                    {
                        listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                    }
                }
            }
            else
            {
                // After a loss, the per-id lookup needs exactly two winners; for example, opIds
                // [A,B,C] with winIds [B,C] marks A lost and B and C won.
                if(data.winIds != null && data.winIds.Count == 2)
                {
                    for (int i = 1; i < 4; i++)
                    {
                        if (data.winIds.Contains(data.opIds[i - 1]))
                        {
                            listUser[i].Show(true, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                        }
                        else
                        {
                            listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                        }
                    }
                }
                else
                {
                    // This fallback after a loss mirrors the win case: opponent 0 shares the
                    // player's loss, and opponents 1 and 2 are shown as winners.
                    listUser[1].Show(false, data.opIds[0], data.opNames[0], data.opCp[0], data.opCountryCode[0], data.opBestSpaceShip[0]);
                    listUser[2].Show(true, data.opIds[1], data.opNames[1], data.opCp[1], data.opCountryCode[1], data.opBestSpaceShip[1]);

                    listUser[3].Show(true, data.opIds[2], data.opNames[2], data.opCp[2], data.opCountryCode[2], data.opBestSpaceShip[2]);
                }
            }

        }
        else if(data.pvpType == PVPType.PvP1vs3 || data.pvpType == PVPType.PvP1vs3Super || data.pvpType == PVPType.PVP1vs3Random)
        {
            listUser[0].Show(data.win, data.id, data.name, data.cp, data.countryCode, data.bestSpaceShip);
            // A 1vs3 win means all three opponents lost, so no winIds lookup is needed.
            if (data.win)
            {
                Debug.Log(data.opIds.Count);
                for (int i = 1; i < 4; i++)
                {
                    listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                }
            }
            else
            {
                // After a 1vs3 loss, each opponent listed in winIds is a winner and the rest are
                // losers.
                if(data.winIds != null && data.winIds.Count > 0)
                {
                    for (int i = 1; i < 4; i++)
                    {
                        if (data.winIds.Contains(data.opIds[i - 1]))
                        {
                            listUser[i].Show(true, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                        }
                        else
                        {
                            listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                        }
                    }
                }
                else
                {
                    // With no winIds, opponent 0 alone is shown as the winner.
                    listUser[1].Show(true, data.opIds[0], data.opNames[0], data.opCp[0], data.opCountryCode[0], data.opBestSpaceShip[0]);
                    for (int i = 2; i < 4; i++)
                    {
                        listUser[i].Show(false, data.opIds[i - 1], data.opNames[i - 1], data.opCp[i - 1], data.opCountryCode[i - 1], data.opBestSpaceShip[i - 1]);
                    }
                }
            }
        }
        else
        {
            // Unknown types only log here; the rows keep whatever they showed before, while the
            // bet, time and label below are still set and the popup still opens.
            Debug.LogError("outOfRange pvpType");
        }
        // Any bet type other than Crystal shows the gold icon.
        if(data.betType == BetType.Crystal)
        {
            crytal.SetActive(true);
            gold.SetActive(false);
        }
        else
        {
            crytal.SetActive(false);
            gold.SetActive(true);
        }
        // N0 adds group separators with no decimals; for example, 1500 becomes "1,500" under an
        // English culture.
        bet.text = data.bet.ToString("N0");
        DateTime time = ItemManager.ConvertTimestampToUTCtime(data.timestamp);
        // Year-first pattern with a 24-hour clock.
        timePlay.text = time.ToString("yyyy/MM/dd HH:mm:ss");
        typePvP.text = PvPModeToString(data.pvpType);

        Show();
    }

    /// <summary>
    /// Collapses mode variants to their base shape: the Chat, Super, Clan, ClanTour and Random 1vs1
    /// modes all read "1vs1", Arena reads "Arena", and any unlisted type returns an empty string.
    /// </summary>
    private string PvPModeToString(PVPType pvpType)
    {
        string str = string.Empty;
        switch(pvpType)
        {
            case PVPType.PvP1vs1:
                str = "1vs1";
                break;
            case PVPType.PvP1vs1Chat:
                str = "1vs1";
                break;
            case PVPType.PvP1vs1Super:
                str = "1vs1";
                break;
            case PVPType.PvP1vs3:
                str = "1vs3";
                break;
            case PVPType.PvP1vs3Super:
                str = "1vs3";
                break;
            case PVPType.PvP2vs2:
                str = "2vs2";
                break;
            case PVPType.PvP2vs2Super:
                str = "2vs2";
                break;
            case PVPType.PVPArena:
                str = "Arena";
                break;
            case PVPType.PvP1vs1Clan:
                str = "1vs1";
                break;
            case PVPType.PVP1vs1Random:
                str = "1vs1";
                break;
            case PVPType.PVP1vs3Random:
                str = "1vs3";
                break;
            case PVPType.PVP1vs1ClanTour:
                str = "1vs1";
                break;
        }
        return str;
    }

    public void Close()
    {
        Hide();
    }

}
