/*
 * Mirrors this object's lifecycle onto a target: enabling, disabling or destroying this object
 * does the same to the target, each switchable by its own flag.
 */
using UnityEngine;

public class MGAttachExistance : MonoBehaviour
{
	public GameObject target;

	public bool enable = true;

	public bool disable = true;

	public bool destroy = true;

	private void OnEnable()
	{
		if (enable && target)
		{
			target.SetActive(true);
		}
	}

	private void OnDisable()
	{
		if (disable && target && target.activeSelf)
		{
			target.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		if (destroy && target)
		{
			Object.Destroy(target);
		}
	}
}
