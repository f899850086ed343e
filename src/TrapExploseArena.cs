/*
 * Each activation picks three to five spots. At each one a warning object moves there, appears
 * after 1 to 3 seconds and stays 2 seconds, then hides as an explosion impact spawns at the same
 * spot.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapExploseArena : MonoBehaviour
{
	public List<GameObject> noti;
	float randomTime = 0;
	WaitForSeconds waitExplose;

	private void Awake()
	{
		waitExplose = new WaitForSeconds(2);
	}

	public void Active()
	{
		// count can reach 5, so noti needs at least five entries.
		int count = Random.Range(3, 6);
		for (int i = 0; i < count; i++)
		{
			StartCoroutine(WaitSpawn(i));
		}
	}
	System.Collections.IEnumerator WaitSpawn(int index)
	{
		randomTime = Random.Range(1f, 3f);

		Vector3 posRandom = new Vector3(Random.Range(-3f, 3f), Random.Range(-5f, 0f), 0);
		noti[index].transform.position = posRandom;
		yield return new WaitForSeconds(randomTime);
		noti[index].SetActive(true);
		yield return waitExplose;
		noti[index].SetActive(false);

		BulletController.SpawnImpact("FxTrapExplose", posRandom, Quaternion.identity);

	}
}
