/*
 * Picks each laser with a two-in-three chance and switches the picked ones on one by one, each 3.5
 * to 5 seconds after the previous one.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapLaserArena : MonoBehaviour
{
	public GameObject[] laser;

	List<int> listIndexActive;
	float nextTime;

	public void Active()
	{
		listIndexActive = new List<int>();
		nextTime = 0;
		for (int i = 0; i < laser.Length; i++)
		{
			// Range(0, 3) gives 0, 1 or 2, so two of the three values pass.
			if (Random.Range(0, 3) <= 1)
				listIndexActive.Add(i);
		}
		for (int i = 0; i < listIndexActive.Count; i++)
		{
			StartCoroutine(ShowLaser(listIndexActive[i]));
		}
	}

	System.Collections.IEnumerator ShowLaser(int index)
	{
		float randomTime = Random.Range(3.5f, 5f);
		nextTime += randomTime;

		yield return new WaitForSeconds(nextTime);
		laser[index].SetActive(true);
	}
}
