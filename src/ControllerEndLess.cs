using UnityEngine;

/// <summary>
/// Reads the endless leaderboard from the server, then shows one row per entry.
/// </summary>
public class ControllerEndLess : MonoBehaviour {


	public GameObject[] listUser;



	void Start () {
		gameObject.AddComponent<ReadTopEndlessBehaviour>().Request(ShowRows);
	}

	void ShowRows () {
		int count = GAMESTATE.ENDLESS.Count;
		for (int i = 0; i < count; i++)
		{
			// listUser must have at least as many rows as ENDLESS entries, or this index throws.
			listUser[i].SetActive(true);
		}
	}


}
