using UnityEngine;

public class MGAttachExistanceGrp : MonoBehaviour
{
	/// <summary>
	/// Same as MGAttachExistance, but for several objects at once.
	/// </summary>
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
		GameObject[] array = targets;
		foreach (GameObject gameObject in array)
		{
			// Null entries are skipped in all three handlers, so the array may contain gaps.
			if ((bool)gameObject)
			{
				gameObject.SetActive(value: true);
			}
		}
	}

	private void OnDisable()
	{
		if (!disable)
		{
			return;
		}
		GameObject[] array = targets;
		foreach (GameObject gameObject in array)
		{
			if ((bool)gameObject)
			{
				gameObject.SetActive(value: false);
			}
		}
	}

	private void OnDestroy()
	{
		if (!destroy)
		{
			return;
		}
		GameObject[] array = targets;
		foreach (GameObject gameObject in array)
		{
			if ((bool)gameObject)
			{
				Object.Destroy(gameObject);
			}
		}
	}
}
