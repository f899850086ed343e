/*
 * Activation schedules two or three gift drops. Each drop shows a warning at a random x along the
 * top for 1.5 seconds, then spawns the gift impact 3 units above that warning.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapGift : MonoBehaviour
{
	public GameObject[] noti;
	Vector3 posRandom;

	float randomTime = 0;
	float nextTime = 0;

	WaitForSeconds waitHide;

	private void Awake()
	{
		waitHide = new WaitForSeconds(1.5f);
	}

	public void Active()
	{
		int count = Random.Range(2, 4);
		nextTime = 0;

		for (int i = 0; i < count; i++)
		{
			StartCoroutine(WaitSpawn(i));
		}
	}
	System.Collections.IEnumerator WaitSpawn(int index)
	{
		randomTime = Random.Range(2.5f, 5.5f);
		// nextTime stacks across the coroutines, so delays of 3 and 4 seconds put the warnings at
		// 3 and 7 seconds.
		nextTime += randomTime;

		Vector3 posRandom = new Vector3(Random.Range(-3f, 3f), 5.5f, 0);
		Vector3 posTrap = new Vector3(posRandom.x, posRandom.y + 3, 0);

		yield return new WaitForSeconds(nextTime);
		noti[index].transform.position = posRandom;
		noti[index].SetActive(true);

		yield return waitHide;
		noti[index].SetActive(false);

		BulletController.SpawnImpact("Drone1_Gift", posTrap, Quaternion.identity);
	}
}
