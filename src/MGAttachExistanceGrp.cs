/*
 * Applies this object's enable, disable and destroy to every non-null object in targets, with each
 * step switchable by a flag.
 */
using UnityEngine;

public class MGAttachExistanceGrp : MonoBehaviour
{
	public GameObject[] targets;

	public bool enable = true;

	public bool disable = true;

	public bool destroy = true;

	private void OnEnable()
	{
		if (!enable)
		{
			return;
		}
		foreach (GameObject target in targets)
		{
			// Null entries are skipped.
			if (target)
			{
				target.SetActive(true);
			}
		}
	}

	private void OnDisable()
	{
		if (!disable)
		{
			return;
		}
		foreach (GameObject target in targets)
		{
			if (target)
			{
				target.SetActive(false);
			}
		}
	}

	private void OnDestroy()
	{
		if (!destroy)
		{
			return;
		}
		foreach (GameObject target in targets)
		{
			if (target)
			{
				Object.Destroy(target);
			}
		}
	}
}
