using UnityEngine;

/// <summary>
/// Shows one leaderboard row per endless entry.
/// </summary>
public class ControllerEndLess : MonoBehaviour {


	public GameObject[] listUser;



	void Start () {
		int count = GAMESTATE.ENDLESS.Count;
		for (int i = 0; i < count; i++)
		{
			// listUser must have at least as many rows as ENDLESS entries, or this index throws.
			listUser[i].SetActive(true);
		}
	}


}
