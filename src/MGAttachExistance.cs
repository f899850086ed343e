using UnityEngine;

public class MGAttachExistance : MonoBehaviour
{
	/// <summary>
	/// Each flag decides whether the target follows this object's enable, disable or destroy.
	/// </summary>
	public GameObject target;

	public bool enable = true;

	public bool disable = true;

	public bool destroy = true;

	private void OnEnable()
	{
		if (enable && (bool)target)
		{
			target.SetActive(value: true);
		}
	}

	private void OnDisable()
	{
		// The target is deactivated only if it is itself active.
		if (disable && (bool)target && target.activeSelf)
		{
			target.SetActive(value: false);
		}
	}

	private void OnDestroy()
	{
		if (destroy && (bool)target)
		{
			Object.Destroy(target);
		}
	}
}
