/*
 * Test screen that opens the PvP ranking scene or builds a PvPRankUser from random values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestPVPRanking : MonoBehaviour
{
    PvPRankUser pvpRankUser;

	void Start ()
    {

    }

    public void ClickPVPRanking()
    {
        SceneManager.LoadScene("PvPRanking");

    }

    public void ClickAddUser()
    {
        pvpRankUser = new PvPRankUser();
        // A fixed prefix plus a number from 0 to 99999, because Unity's integer Random.Range
        // excludes its upper bound.
        pvpRankUser.id = "DJSndfh" + Random.Range( 0, 100000 );
        pvpRankUser.nickname = "Player1" + Random.Range(0, 100000);
        pvpRankUser.pvpPoint = Random.Range(10, 1000);
        // Stars run from 1 to 3 and the switch value from 0 to 5, so each case can occur and None
        // is one of six possible badges.
        pvpRankUser.stars = Random.Range(1, 4);

        switch (Random.Range( 0, 6 ))
        {
            case 0:
                pvpRankUser.badge = PvPBadge.None;
                break;
            case 1:
                pvpRankUser.badge = PvPBadge.Bronze;
                break;
            case 2:
                pvpRankUser.badge = PvPBadge.Silver;
                break;
            case 3:
                pvpRankUser.badge = PvPBadge.Gold;
                break;
            case 4:
                pvpRankUser.badge = PvPBadge.Platinum;
                break;
            case 5:
                pvpRankUser.badge = PvPBadge.Diamond;
                break;
        }

        pvpRankUser.userId = string.Empty;
    }

}
