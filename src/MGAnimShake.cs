/*
 * Jitters a target along a direction around oriPos every gap seconds. A static list lets only one
 * component drive a given target, and that driver restores oriPos on disable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MGAnimShake : MonoBehaviour
{
	public Transform target;

	public Vector3 direction = Vector3.up;

	public float gap = 0.02f;

	public float distance = 0.05f;

	public Vector3 oriPos;

	private bool isUp;

	private bool isDriving;

	public static List<Transform> targets = new List<Transform>();

	private void OnEnable()
	{
		if (!targets.Contains(target))
		{
			targets.Add(target);
			isDriving = true;
			StartCoroutine(DelayMove());
		}
	}

	private IEnumerator DelayMove()
	{
		// Alternates sides, e.g. oriPos minus 0.05 along direction, then plus 0.05, and so on.
		target.localPosition = oriPos + direction * (isUp ? distance : -distance);
		isUp = !isUp;
		yield return new WaitForSeconds(gap);
		StartCoroutine(DelayMove());
	}

	private void OnDisable()
	{
		if (isDriving)
		{
			isDriving = false;
			targets.Remove(target);
			StopAllCoroutines();
			target.localPosition = oriPos;
		}
	}
}
