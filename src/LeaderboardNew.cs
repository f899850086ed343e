/*
 * Button that opens the NewLeaderBoard scene for Facebook-logged-in players after playing the
 * click sound if a SoundClick object exists; otherwise it activates NewBotton.
 */
using Facebook.Unity;
using UnityEngine;

public class LeaderboardNew : MonoBehaviour {
    public GameObject NewBotton;
    void Start () {
	}

	void OnMouseUpAsButton()
    {
        if (GameObject.Find("SoundClick") != null)
        {
            GameObject.Find("SoundClick").GetComponent<SoundFollow>().PlaySound();
        }
        if (FB.IsLoggedIn )
        {
			Singleton<WaitScene>.Instance.LoadScene("NewLeaderBoard");
        }
        else
        {
            NewBotton.SetActive(true);
        }
	}
}
