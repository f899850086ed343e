/*
 * Activation shows a warning for 1.5 seconds, then grows the black hole and releases three ghosts
 * one after another. The ghosts report back through countHide, and Hide shrinks the black hole and
 * turns it off.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TrapGhostFly : MonoBehaviour
{
	public GameObject noti;
	public GameObject blackHole;
	public GameObject[] listGhost;

	float randomTime = 0;
	float nextTime = 0;

	public int countHide;

	WaitForSeconds waitHide;

	private void Awake()
	{
		waitHide = new WaitForSeconds(1.5f);
	}

	public void Active()
	{
		countHide = 0;

		randomTime = Random.Range(0.5f, 1.5f);
		nextTime = 0;

		StartCoroutine(WaitActive());
	}

	public void Hide()
	{
		blackHole.transform.DOScale(0, 0.5f).OnComplete(() =>
		{
			blackHole.SetActive(false);
		});
	}

	System.Collections.IEnumerator WaitActive()
	{
		noti.SetActive(true);

		yield return waitHide;

		noti.SetActive(false);

		blackHole.SetActive(true);
		blackHole.transform.DOScale(2f, 0.5f);

		for (int i = 0; i < 3; i++)
		{
			StartCoroutine(WaitSpawn(i));
		}
	}

	System.Collections.IEnumerator WaitSpawn(int index)
	{
		// The three WaitSpawn coroutines each run up to their first yield in order, so nextTime
		// stacks. With randomTime 1, the ghosts appear 1, 2 and 3 seconds after the black hole
		// opens.
		nextTime += randomTime;

		Vector3 posRandom = new Vector3(Random.Range(-3f, 3f), Random.Range(-5f, 5f), 0);

		yield return new WaitForSeconds(nextTime);
		listGhost[index].SetActive(true);

	}
}
