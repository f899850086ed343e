/*
 * Four ranking kinds numbered 0 to 3, with TopClan as the default value.
 */
using UnityEngine;

public enum TypeTopClanTour
{
    TopClan,
    TopMember,
    topUserWin,
    topUserWinStreak
}
